/*
 * Holds quick buttons of type K, initialised from M items and refreshed from T items. Buttons can
 * be looked up by id or by round type, optionally narrowed by a QuickButtonFilter. Validation,
 * recharge and removal are also provided.
 */
using System.Collections.Generic;

	public interface IQuickButtonStateHolder<K, M, T> where K : IQuickButton
	{
		bool Initialized { get; }
		void Initialize(IList<M> initializeItems, EQuickButtonType type);
		void Refresh(IList<T> refreshItems);
		K GetButton(int id);
		IQuickButtonUsageValidator Validator { get; }
		IList<K> GetButtonsByRoundType(RoundType roundType);
		IList<K> GetButtonsByRoundType(RoundType roundType, QuickButtonFilter<K> filter);
		void Recharge();
		void RemoveButton(K button);
	}
