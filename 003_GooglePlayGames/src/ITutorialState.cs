using System;


/// <summary>
/// Основной интерфейс для записи в машину состояний отрисовки задания на стартовой сцене
/// Для обработки view используется связка ActionOnReceive+ UI
/// ActionOnReceive содержит основную логику отвечающую за запросы информации с сервера
/// </summary>
public interface ITutorialState
{
	event Action OnComplete;
	void Init();
	void AfterSceneLoadCompleteInit();
	void Destroy();
	void Show();
	void Hide();
	bool IsPersistent { get; }
	/// <summary>
	/// Returns a short index naming the state to move to next.
	/// </summary>
	short GetNextStateIndex();
}
