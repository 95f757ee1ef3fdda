using System.Collections.Generic;


/// <summary>
/// Extends IController, so implementers also provide OnDestroy.
/// </summary>
public interface ILocationLoadController : IController
{
	/// <summary>
	/// »мена уже просто копируЄмс¤ с кэша на мобильнике, поэтому можно подготовить список того что нужно загрузить.
	/// </summary>
	IList<AssetData> GetAssetDataToLoad(LocationMap map);

	void AssetDataLoaded(AssetLoadResults results);

	bool AfterLocationLoaded();
}
