using System.Collections;

using UnityEngine;

using UnityDI;
using UnityEngine.Purchasing;
using GooglePlayGames;

// Используется для инициализации начальных параметров приложения

public class Bootstrap : MonoBehaviour
{
    
    // Инициализация синглтонов
    
    protected void Awake()
    {
        FileLocationConsts.Initialize();
        BuildVersionHolder.Initialize();
    }
    
    
    // Запуск инициализации
    
    public void Start()
    {
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        StartCoroutine(InitializeApplicationCoroutine());
    }

    private IEnumerator InitializeApplicationCoroutine()
    {
        yield return new WaitForFixedUpdate();
                
        // Создаем все объекты, которые должны жить в рамках игры
        
        var container = DependencyContainer.GetContainer();
        // Sessions
        container.Resolve(typeof(SessionController));
        // Payment
        container.Resolve<IPaymentService>();
        // Scene managing
        container.Resolve<ISceneLoader>();
        // Chat
        container.Resolve(typeof(ChatController));
        // AdminMessagesController
        container.Resolve<AdminMessagesController>();
        
        // Инициализация статических объектов
        ResourceStrings.InitializeInlineStringResources();
        
        // Активируем работу с Google Play
        #if !UNITY_EDITOR
        PlayGamesPlatform.DebugLogEnabled = false;
        PlayGamesPlatform.Activate();
        #endif
        
        // После инициализации переходим к следующей сцене
        SceneWorkFlow.LoadScene(EUnityScene.Launch);
    }
}
