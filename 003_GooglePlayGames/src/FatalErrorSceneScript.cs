/*
 * Shows the fatal error screen. LoadFatalErrorScene stores the error kind and detail text in the
 * shared transport holder and switches to the error scene. That scene's Start takes the value back
 * out, resets application state, and fills the caption, cause, button and details through
 * BuildErrorPanel. Each error kind maps to its own localization keys and button action, and most
 * actions return to the launch scene. When no error is stored, the disconnected texts are shown.
 */
using System;

using UnityEngine;
using UnityEngine.UI;


//This script sets the panel of error and definite its causes

public class FatalErrorSceneScript : MonoBehaviour
{
    [SerializeField] protected Text ErrorCaption;
    [SerializeField] protected Text ErrorCause;
    [SerializeField] protected Button FixButton;
    [SerializeField] protected Text FixButtonText;
    [SerializeField] protected Text DetailErrorInfoText;
    [SerializeField] protected Canvas Canvas;

    protected void Awake()
    {
        // Done in Awake so the canvas is adjusted before Start fills it.
        Unity3DHelper.ModifyCanvasByCurrentPlatform(Canvas);
    }

    public void Start()
    {
        //reset background music in off state
        AudioManager.Instance.PlayBackgroundMusic(null);

        //get error from transport
        var transportHolder = DependencyContainer.GetContainer().Resolve<TransportBetweenScenesHolder>();
        // Reading also removes the value, so entering this scene again without a new
        // LoadFatalErrorScene call takes the no-error branch.
        var fatalErrorTypeWrapper = transportHolder.GetSingleValueAndClear<FatalErrorTypeWrapper>(ETransportKey.FatalError);

        //clear app state
        if (fatalErrorTypeWrapper == null ||
            fatalErrorTypeWrapper.Key != EFatalErrorType.SceneNotLoaded)
        {
            // Both branches reset application state; only a scene load failure also clears the
            // daily bonus window.
            ApplicationStateCleaner.ClearApplicationState();
        }
        //on scene load error the daily bonus state is cleared as well
        else if (fatalErrorTypeWrapper.Key == EFatalErrorType.SceneNotLoaded)
        {
            ApplicationStateCleaner.ClearApplicationState();
            DependencyContainer.GetContainer().Resolve<DailyBonusWindowController>().Clear();
        }
        
        //build error panel if error was passed to scene
        if (fatalErrorTypeWrapper != null)
        {
            // Each case passes caption, message and button localization keys, the button action
            // and the stored detail text.
            switch (fatalErrorTypeWrapper.Key)
            {
                case EFatalErrorType.Disconnected:
                    BuildErrorPanel("initialize_game.fatal_error_scene.disconnected.caption",
                        "initialize_game.fatal_error_scene.disconnected.message",
                        "initialize_game.fatal_error_scene.disconnected.button",
                        () =>
                        {
                            SceneWorkFlow.LoadScene(EUnityScene.Launch);
                        }, fatalErrorTypeWrapper.DetailMessage);
                    break;
                case EFatalErrorType.ConnectError:
                    BuildErrorPanel("initialize_game.fatal_error_scene.notconnected.caption",
                        "initialize_game.fatal_error_scene.notconnected.message",
                        "initialize_game.fatal_error_scene.notconnected.button",
                        () =>
                        {
                            SceneWorkFlow.LoadScene(EUnityScene.Launch);
                        }, fatalErrorTypeWrapper.DetailMessage);
                    break;
                case EFatalErrorType.OldVersionError:
                    BuildErrorPanel("initialize_game.fatal_error_scene.oldversion.caption",
                        "initialize_game.fatal_error_scene.oldversion.message",
                        "initialize_game.fatal_error_scene.oldversion.button",
                        () =>
                        {
                            // Opens the store page, then quits the application instead of
                            // returning to launch.
                            Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.game");
                            Application.Quit();
                        }, fatalErrorTypeWrapper.DetailMessage);
                    break;
                case EFatalErrorType.UpdateFilesError:
                    BuildErrorPanel("initialize_game.fatal_error_scene.updatefileserror.caption",
                                        "initialize_game.fatal_error_scene.updatefileserror.message",
                                        "initialize_game.fatal_error_scene.updatefileserror.button",
                                        () =>
                                        {
                                            SceneWorkFlow.LoadScene(EUnityScene.Launch);
                                        },fatalErrorTypeWrapper.DetailMessage);
                    break;
                case EFatalErrorType.IdleError:
                    BuildErrorPanel("initialize_game.fatal_error_scene.idle.caption",
                                        "initialize_game.fatal_error_scene.idle.message",
                                        "initialize_game.fatal_error_scene.notconnected.button",
                                        () =>
                                        {
                                            SceneWorkFlow.LoadScene(EUnityScene.Launch);
                                        },fatalErrorTypeWrapper.DetailMessage);
                    break;
                

                case EFatalErrorType.SceneNotLoaded:
                    BuildErrorPanel("initialize_game.fatal_error_scene.scenenotloaded.caption",
                                        "initialize_game.fatal_error_scene.scenenotloaded.message",
                                        string.Empty,
                                        () =>
                                        {
                                            SceneWorkFlow.LoadScene(EUnityScene.Launch);
                                        },fatalErrorTypeWrapper.DetailMessage);
                    break;
                                      
                default:
                    // An error kind without a case throws here, after application state has been
                    // reset, and no panel is built.
                    throw new ArgumentOutOfRangeException();
            }
        }
        else
        {
            // With no stored error, the disconnected texts are used and the detail line stays
            // hidden.
            BuildErrorPanel("initialize_game.fatal_error_scene.disconnected.caption",
                "initialize_game.fatal_error_scene.disconnected.message",
                "initialize_game.fatal_error_scene.disconnected.button",
                () =>
                {
                    SceneWorkFlow.LoadScene(EUnityScene.Launch);
                },null);       
        }
    }
    
    /// <summary>
    /// Caption, cause and button texts are localization keys; the detail message is shown as given,
    /// without localization.
    /// </summary>
    private void BuildErrorPanel(string caption, string causeText, string buttonText, UnityEngine.Events.UnityAction buttonAction, string detailErrorMessage)
    {
        ResourceStrings.LocalizeText(ErrorCaption, caption);
        ResourceStrings.LocalizeText(ErrorCause, causeText);
        
        // Clearing first keeps listeners from earlier calls from firing along with the new one.
        FixButton.onClick.RemoveAllListeners();
        // A null button text hides the button and leaves it with no listeners.
        if (buttonText != null)
        {
            ResourceStrings.LocalizeText(FixButtonText, buttonText);
            FixButton.onClick.AddListener(buttonAction);
        }
        
        FixButton.gameObject.SetActive(buttonText != null);

        if (detailErrorMessage != null)
        {
            DetailErrorInfoText.text = detailErrorMessage;
        }            
            
        // Detail text is shown only when given; otherwise the field is hidden and keeps its
        // previous text.
        DetailErrorInfoText.gameObject.SetActive(detailErrorMessage != null);
    }

    
    public static void LoadFatalErrorScene(EFatalErrorType fatalErrorType, string errorDetails)
    {
        var transportHolder = DependencyContainer.GetContainer().Resolve<TransportBetweenScenesHolder>();
        // The value must be stored before the scene load so that Start in the new scene can read
        // it.
        transportHolder.AddTransportObject(ETransportKey.FatalError, new FatalErrorTypeWrapper(fatalErrorType, errorDetails));
        SceneWorkFlow.LoadScene(EUnityScene.FatalError);    
    }    
}

//class wrap enum object due to boxing in transport
class FatalErrorTypeWrapper
{
    private readonly EFatalErrorType _key;

    public EFatalErrorType Key
    {
        get { return _key; }
    }

    private readonly string _detailMessage;

    public string DetailMessage
    {
        get { return _detailMessage; }
    }

    /// <summary>
    /// Both values are set once here and then exposed read-only.
    /// </summary>
    public FatalErrorTypeWrapper(EFatalErrorType key, string detailMessage)
    {
        _key = key;
        _detailMessage = detailMessage;
    }
}
