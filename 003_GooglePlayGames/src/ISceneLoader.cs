/*
 * Scene loading hooks: start and complete events, a render flag and a delayed location load.
 */
using System;


public interface ISceneLoader {
	void SceneLoaded();
	bool IsBeingRendered { get; }
	event Action OnStart;
	event Action OnComplete;
	void LoadDelayedLocation();
}
