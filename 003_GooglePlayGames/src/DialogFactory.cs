/*
 * Static helpers that each create a new dialog from a prefab on VisualPrefabsHolder.Instance and
 * return its component; nothing is cached or reused. Most Show methods call ShowDialog with a
 * params object and an ECanvasType, which picks the canvas layer: MessageBox, ModalWindow, Hint,
 * Helper, WebPortal, or a canvas the caller passes in. Get methods and ShowQuestDialog only create
 * the instance, and GetSetupDialog also initializes it without showing it, so the caller has to
 * show these. The network-priced confirm box is shown at once and then fills in its price when the
 * server reply arrives.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Transport.Messages.Common.List;
using Transport.Messages.Common.User;
using Transport.Messages.Responses.Hints;
using Transport.Messages.Responses.Quest.Reward;
using Transport.Messages.Responses.System;
using Transport.Messages.Responses.User;
using Transport.Messages.Responses.User.Enchantments;
using Transport.Messages.Responses.User.Professions;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>                                                                                                                                                                                
 /// Фабрика для создания окошек                                                                                                                                                             
 /// </summary>                                                                                                                                                                               
public class DialogFactory                                                                                                                                                                  
 {                                                                                                                                                                                           
     /// <summary>
     /// Caption, icon, handler, message and arguments go unchanged into MessageBoxShowDialogParams;
     /// the box goes on the MessageBox canvas.
     /// </summary>
     public static MessageBox ShowMessageBox(string caption, Sprite icon, ButtonPressedHandler handler, string message, params object[] messageArgs)                                   
     {                                                                                                                                                                                       
         // Unity's GetComponent returns null when the prefab lacks the component, and the next
         // line would then throw.
         var messageBox = Object.Instantiate(VisualPrefabsHolder.Instance.MessageBox)                                                                                                       
                                .GetComponent<MessageBox>();                                                                                                                                
         messageBox.ShowDialog(new MessageBoxShowDialogParams(caption, icon, handler, message, messageArgs), ECanvasType.MessageBox);                                                        
         return messageBox;                                                                                                                                                                  
     }                                                                                                                                                                                       

     #region Messages

     /// <summary>
     /// Takes no params (null) and opens as a modal window rather than on the message box canvas.
     /// </summary>
     public static RateDialog ShowRateDialog()
     {
         var rateDialog = Object.Instantiate(VisualPrefabsHolder.Instance.RateDialogPrefab)
                                .GetComponent<RateDialog>();
         rateDialog.ShowDialog(null, ECanvasType.ModalWindow);
         return rateDialog;
     }

     /// <summary>
     /// Uses a fixed caption key and no icon or handler, so the box only informs and reports no
     /// button press back.
     /// </summary>
     public static MessageBox ShowErrorMessageBox(string error, params object[] messageArgs)
     {
         return ShowMessageBox("messages.errors.common.caption", null, null, error, messageArgs);
     }

     #endregion

     #region Confirms

     /// <summary>
     /// Стандартное диалоговое окно с вопросом и фиксированным набором ответов ОК и Отмена
     /// </summary>
     /// <param name="caption"></param>
     /// <param name="icon"></param>
     /// <param name="handler"></param>
     /// <param name="message"></param>
     /// <param name="captionMessageArgs"></param>
     /// <returns></returns>
     public static ConfirmMessageBox ShowConfirmMessageBox(string caption, Sprite icon, ButtonPressedHandler handler, string message, params object[] captionMessageArgs)
     {
         // Same flow as ShowMessageBox, but with the confirm prefab, which has OK and Cancel
         // buttons.
         var dialog = Object.Instantiate(VisualPrefabsHolder.Instance.ConfirmMessageBox)
                            .GetComponent<ConfirmMessageBox>();
         dialog.ShowDialog(new MessageBoxShowDialogParams(caption, icon, handler, message, captionMessageArgs), ECanvasType.MessageBox);
         return dialog;
     }

     /// <summary>
     /// This overload has no icon, and it passes an extra false argument that the icon overload
     /// above doesn't pass.
     /// </summary>
     public static ConfirmMessageBox ShowConfirmMessageBox(string caption, ButtonPressedHandler handler, string message, params object[] captionMessageArgs)
     {
         var dialog = Object.Instantiate(VisualPrefabsHolder.Instance.ConfirmMessageBox)
                            .GetComponent<ConfirmMessageBox>();
         dialog.ShowDialog(new MessageBoxShowDialogParams(caption, null, handler, false, message, captionMessageArgs), ECanvasType.MessageBox);
         return dialog;
     }

     /// <summary>
     /// Диалоговое окно с выводом цены, выбором ответа с фиксированным набором ответов ОК и Отмена
     /// </summary>
     /// <param name="caption"></param>
     /// <param name="cash"></param>
     /// <param name="message"></param>
     /// <param name="messageArgs"></param>
     /// <returns></returns>
     public static PriceConfirmMessageBox ShowPriceConfirmMessageBox(string caption, Sprite icon, ButtonPressedHandler handler, ICash cash, string message, params object[] messageArgs)
     {
         // The price is known up front here: the cash object goes into
         // PriceConfirmMessageBoxParams before the box is shown.
         var dialog = Object.Instantiate(VisualPrefabsHolder.Instance.PriceConfirmMessageBox)
                            .GetComponent<PriceConfirmMessageBox>();
         dialog.ShowDialog(new PriceConfirmMessageBoxParams(caption, icon, handler, cash, message, messageArgs), ECanvasType.MessageBox);
         return dialog;
     }

     /// <summary>
     /// Forwards with ids null, so the plain SystemPriceRequest is sent.
     /// </summary>
     public static PriceConfirmMessageBoxRefreshByNetwork ShowPriceConfirmMessageBox(string caption, Sprite icon, ButtonPressedHandler handler,
                                                                                     EPriceKey priceKey,
                                                                                     string message, params object[] messageArgs)
     {
         return ShowPriceConfirmMessageBox(caption, icon, handler, priceKey, null, message, messageArgs);
     }

     public static PriceConfirmMessageBoxRefreshByNetwork ShowPriceConfirmMessageBox(string caption, Sprite icon, ButtonPressedHandler handler,
                                                                                     EPriceKey priceKey, List<int> ids,
                                                                                     string message, params object[] messageArgs)
     {
         // Same prefab family as above, but the price is fetched from the server after the box is
         // shown.
         var messageBox = Object.Instantiate(VisualPrefabsHolder.Instance.PriceConfirmMessageBoxRefreshByNetwork)
                            .GetComponent<PriceConfirmMessageBoxRefreshByNetwork>();

         // The box is shown first with no price; UpdateByPriceMessage fills it in later.
         messageBox.ShowDialog(new MessageBoxShowDialogParams(caption, icon, handler, message, messageArgs), ECanvasType.MessageBox);

         // Необходима подписка на ответ
         var responseCallbackContext = new ResponseCallbackContext(new short[] { 337 });

         // Null ids send SystemPriceRequest, and a list sends SystemPriceWithListRequest; both are
         // cast to BaseRequest so the conditional has one type.
         var request = ids == null ? (BaseRequest)new SystemPriceRequest(priceKey) : (BaseRequest)new SystemPriceWithListRequest(priceKey, ids);

         // The price key goes with the request as an int; the callback casts the reply to
         // SystemPriceResponseMessage and updates the captured box.
         NetworkConnection.Instance.SendRequest(responseCallbackContext,
                                             request,
                                             (short)337, (int)priceKey,
                                             delegate(object msg) { messageBox.UpdateByPriceMessage((SystemPriceResponseMessage)msg); });

         // Returns before the reply arrives, so callers get a box whose price may not be filled
         // yet.
         return messageBox;
     }

     /// <summary>
     /// Диалоговое окно с выводом цены, выбором количества, выбором ответа с фиксированным набором ответов ОК и Отмена
     /// </summary>
     /// <param name="caption"></param>
     /// <param name="cash"></param>
     /// <param name="minValue"></param>
     /// <param name="maxValue"></param>
     /// <param name="initialValue"></param>
     /// <param name="message"></param>
     /// <param name="messageArgs"></param>
     /// <returns></returns>
     public static PriceQuantityConfirmMessageBox ShowPriceQuantityConfirmMessageBox(string caption,
                                                                                     ButtonIntPressedHandler handler,
                                                                                     ICash cash,
                                                                                     bool needCashQuantityMultiply,
                                                                                     IGeneralThingInfoDescription thingDescription,
                                                                                     int minValue, int? maxValue,
                                                                                     int initialValue,
                                                                                     string message, params object[] messageArgs)
     {
         // The quantity box gets a handler that takes both the button result and the chosen
         // quantity.
         var messageBox = Object.Instantiate(VisualPrefabsHolder.Instance.PriceQuantityConfirmMessageBox)
                            .GetComponent<PriceQuantityConfirmMessageBox>();
         // The wrapper reads the quantity when the button is pressed: if the player picked 4,
         // handler gets (result, 4), and a null value becomes 0.
         messageBox.ShowDialog(
             new PriceQuantityConfirmMessageBoxParams(caption,
                                                      result => handler(result, messageBox.GetValue() ?? 0),
                                                      cash, needCashQuantityMultiply, thingDescription,
                                                      minValue, maxValue,
                                                      initialValue,
                                                      message, messageArgs),
			ECanvasType.MessageBox);
         // The same instance is returned that the wrapper reads from, so callers may also query it
         // directly.
         return messageBox;
     }

     /// <summary>
     /// No message and no arguments are passed; only a fixed caption key is set, and it opens as a
     /// modal window.
     /// </summary>
     public static RequestEmailAndPasswordDialog ShowRequestEmailAndPasswordDialog(ButtonPressedHandler handler)
     {
         var messageBox = Object.Instantiate(VisualPrefabsHolder.Instance.RequestEmailAndPasswordDialog)
                            .GetComponent<RequestEmailAndPasswordDialog>();
         messageBox.ShowDialog(new MessageBoxShowDialogParams("messages.confirms.emaildialog.caption", null, handler, null, null), ECanvasType.ModalWindow);
         return messageBox;
     }

     /// <summary>
     /// Uses the registration prefab and its own caption key.
     /// </summary>
     public static RegistrationAccountDialog ShowRegistrationAccountDialog(ButtonPressedHandler handler)
     {
         var messageBox = Object.Instantiate(VisualPrefabsHolder.Instance.RegistrationAccountDialog)
                            .GetComponent<RegistrationAccountDialog>();
         messageBox.ShowDialog(new MessageBoxShowDialogParams("messages.confirms.emaildialog.registration.caption", null, handler, null, null), ECanvasType.ModalWindow);
         return messageBox;
     }

     /// <summary>
     /// A separate prefab that has the same RegistrationAccountDialog component, with a different
     /// caption key.
     /// </summary>
     public static RegistrationAccountDialog ShowRegistrationAccountWithoutConfirmPasswordDialog(ButtonPressedHandler handler)
     {
         var messageBox = Object.Instantiate(VisualPrefabsHolder.Instance.RegistrationAccountWithoutConfirmPasswordDialog)
                            .GetComponent<RegistrationAccountDialog>();
         messageBox.ShowDialog(new MessageBoxShowDialogParams("messages.confirms.emaildialog.registration.attach_email_caption", null, handler, null, null), ECanvasType.ModalWindow);
         return messageBox;
     }

     #endregion

     #region UI dialogs

     /// <summary>
     /// Not shown here: InitializeDialogWithoutShow only sets it up, and the caller decides when to
     /// show it.
     /// </summary>
     public static SetupDialog GetSetupDialog(SetupDialogParams setupDialogParams)
     {
         var dialog = Object.Instantiate(VisualPrefabsHolder.Instance.SettingsMenuDialog)
                            .GetComponent<SetupDialog>();

         dialog.InitializeDialogWithoutShow(setupDialogParams);
		
         return dialog;
     }

     /// <summary>
     /// Показывает диалог окна подсказки брифа по кнопке быстрой передачи в контексте
     /// </summary>
     /// <param name="message"></param>
     /// <param name="price"></param>
     /// <param name="tabId"></param>
     /// <returns></returns>
     public static ContextQuickButtonHintDialog ShowContextQuickButtonHintDialog(ContextQuickButtonHintResponseMessage message, EThingContextWindow contextWindow, UserCashMessage price, int? tabId)
     {
         // The hint params bundle the server message, the context window, the price and an
         // optional tab id.
         var dialog = Object.Instantiate(VisualPrefabsHolder.Instance.ContextQuickButtonHintPrefab)
                            .GetComponent<ContextQuickButtonHintDialog>();

         dialog.ShowDialog(new ContextQuickButtonHintDialogParams(message, contextWindow, price, tabId), ECanvasType.ModalWindow);
		
         return dialog;
     }

     /// <summary>
     /// The response message is passed straight to ShowDialog as its params, on the Hint canvas.
     /// </summary>
     public static GlobalEnchantmentHintDialog ShowGlobalEnchantmentHintDialog(EnchantmentHintByGroupResponseMessage message)
     {
         var dialog = Object.Instantiate(VisualPrefabsHolder.Instance.GlobalEnchantmentsHintPrefab)
                            .GetComponent<GlobalEnchantmentHintDialog>();

         dialog.ShowDialog(message, ECanvasType.Hint);
		
         return dialog;
     }

     /// <summary>
     /// No params are passed; it opens as a modal window.
     /// </summary>
     public static SummonPlayerDialog ShowSummonPlayerDialog()
     {
         var dialog = Object.Instantiate(VisualPrefabsHolder.Instance.SummonPlayerDialog)
                            .GetComponent<SummonPlayerDialog>();

         dialog.ShowDialog(null, ECanvasType.ModalWindow);
		
         return dialog;
     }

     /// <summary>
     /// The level-up response itself is the dialog's params.
     /// </summary>
     public static LevelupDialog ShowLevelupDialog(UserLevelUpGetDialogResponseMessage message)
     {
         var dialog = Object.Instantiate(VisualPrefabsHolder.Instance.LevelupDialog)
                            .GetComponent<LevelupDialog>();

         dialog.ShowDialog(message, ECanvasType.ModalWindow);
		
         return dialog;
     }

     /// <summary>
     /// Стандартное диалоговое окно с вопросом и фиксированным набором ответов ОК и Отмена, имеет хедер
     /// </summary>
     /// <param name="caption"></param>
     /// <param name="handler"></param>
     /// <param name="message"></param>
     /// <param name="messageArgs"></param>
     /// <param name="headerSprite"></param>
     /// <param name="finalizeText"></param>
     /// <returns></returns>
     public static MessageBoxWithHeader ShowMessageBoxWithHeader(string caption, Sprite headerSprite, ButtonPressedHandler handler, string message, string finalizeText, params object[] messageArgs)
     {
         // Like the confirm box, plus a header sprite and a finalize text passed through.
         var dialog = Object.Instantiate(VisualPrefabsHolder.Instance.MessageBoxWithHeader)
                            .GetComponent<MessageBoxWithHeader>();
         dialog.ShowDialog(new MessageBoxWithHeaderShowDialogParams(caption, headerSprite, handler, message, finalizeText, messageArgs), ECanvasType.MessageBox);
         return dialog;
     }

     /// <summary>
     /// Диалоговое окно поиска монстра  
     /// </summary>
     /// <returns></returns>
     public static ScoutingDialog ShowScoutingDialog(ScoutingDialogParams dialogParams)
     {
         // The caller builds ScoutingDialogParams and passes them in unchanged.
         var messageBox = Object.Instantiate(VisualPrefabsHolder.Instance.ScoutingDialog)
                            .GetComponent<ScoutingDialog>();
         messageBox.ShowDialog(dialogParams, ECanvasType.ModalWindow);
         return messageBox;
     }

     /// <summary>
     /// Instantiates only, with no ShowDialog call, so the caller must set up and show the quest
     /// dialog.
     /// </summary>
     public static QuestDialog ShowQuestDialog()
     {
         var questDialogPrefab = VisualPrefabsHolder.Instance.QuestDialogPrefab;
         var questDialog = Object.Instantiate(questDialogPrefab).GetComponent<QuestDialog>();
         return questDialog;
     }

     /// <summary>
     /// Диалоговое окно платежей  
     /// </summary>
     /// <returns></returns>
     public static PaymentsDialog GetPaymentsDialog()
     {
         // Returned unshown; the caller sets it up.
         var messageBox = Object.Instantiate(VisualPrefabsHolder.Instance.PaymentDialog)
                            .GetComponent<PaymentsDialog>();
         return messageBox;
     }

     /// <summary>
     /// Диалоговое окно с результатом битвы при нападении монстра
     /// </summary>
     /// <returns></returns>
     public static CombatResultDialog GetCombatResultDialog()
     {
         // Returned unshown, like the payments dialog.
         var messageBox = Object.Instantiate(VisualPrefabsHolder.Instance.CombatResultsPrefab)
                            .GetComponent<CombatResultDialog>();
         return messageBox;
     }

     public static QuestAwardDialog ShowQuestAwardDialog(QuestRewardResponseMessage questRewardResponseMessage)
     {
         // The quest reward response is the dialog's params.
         var messageBox = Object.Instantiate(VisualPrefabsHolder.Instance.QuestAwardDialog)
                            .GetComponent<QuestAwardDialog>();
         messageBox.ShowDialog(questRewardResponseMessage, ECanvasType.ModalWindow);
     
		return messageBox;
     }

     /// <summary>
     /// EHelperType.Big picks the big prefab, and any other type picks the small one.
     /// </summary>
     public static HelperBase ShowHelperPanel(HelperData data, EHelperType type, bool hideBack = false)
     {
         GameObject helperPrefab = type == EHelperType.Big
             ? VisualPrefabsHolder.Instance.HelperBigPrefab
             : VisualPrefabsHolder.Instance.HelperSmallPrefab;

         var helper = Object.Instantiate(helperPrefab)
                            .GetComponent<HelperBase>();

         // Shown on the Helper canvas before the backing is added, so the parent read below is the
         // one in place after ShowDialog.
         helper.ShowDialog(data, ECanvasType.Helper);

         // hideBack adds a black Image at alpha 0.5 to the helper's parent, darkening what lies
         // behind.
         if (hideBack)
         {
             helper.transform.parent.gameObject.AddComponent<UnityEngine.UI.Image>().color = new Color(0f, 0f, 0f, 0.5f);
         }

         return helper;
     }

     public static WebPortal ShowWebPortal(string caption, string url, UrlRegexMatchedHandler urlRegexMatchedHandler, IList<Regex> regexForCheck)
     {
         // Caption, URL, regex list and match handler pass unchanged into
         // WebPortalInitializeParams.
         var webPortal = Object.Instantiate(VisualPrefabsHolder.Instance.WebPortal)
                            .GetComponent<WebPortal>();

         webPortal.ShowDialog(new WebPortalInitializeParams(caption, url, urlRegexMatchedHandler, regexForCheck), ECanvasType.WebPortal);

         return webPortal;
     }

     public static ThingHintDialog ShowThingHintDialog(GeneralThingInfoDescription description, object contextMessage, EThingContextWindow contextWindow, UserCashMessage price, int? currentQuantity, int? tabId, ECanvasType canvasType)
     {
         // Unlike most methods, the caller chooses the canvas here, through canvasType.
         var dialog = Object.Instantiate(VisualPrefabsHolder.Instance.ThingHintPrefab)
                            .GetComponent<ThingHintDialog>();

         dialog.ShowDialog(new ThingHintDialogParams(description, contextMessage, contextWindow, price, currentQuantity, tabId), canvasType);

         return dialog;
     }

     public static PrescriptionHintDialog ShowPrescriptionHintDialog(GeneralPrescriptionInfoDescription description, object contextMessage, EThingContextWindow contextWindow, UserCashMessage price, int? currentQuantity, int? tabId, ECanvasType canvasType)
     {
         // Same layout as the thing hint, with prescription description and params types.
         var dialog = Object.Instantiate(VisualPrefabsHolder.Instance.PrescriptionHintPrefab)
                            .GetComponent<PrescriptionHintDialog>();

         dialog.ShowDialog(new PrescriptionHintDialogParams(description, contextMessage, contextWindow, price, currentQuantity, tabId), canvasType);

         return dialog;
     }

    internal static CraftResultDialog ShowCraftResultDialog(CraftResultDialogResponseMessage message)
    {
        // The craft result response is the params, on the ModalWindow canvas.
        var messageBox = Object.Instantiate(VisualPrefabsHolder.Instance.CraftResultDialogPrefab)
                            .GetComponent<CraftResultDialog>();
        messageBox.ShowDialog(message, ECanvasType.ModalWindow );

        return messageBox;
    }

    public static MarketProposalListDialog GetMarketProposalListDialog()
     {
         // Returned unshown; the caller fills and shows the proposal list.
         var dialog = Object.Instantiate(VisualPrefabsHolder.Instance.MarketProposalListDialogPrefab)
                            .GetComponent<MarketProposalListDialog>();
         return dialog;
     }

     public static PutOnMarketConfirmDialog GetPutOnMarketConfirmDialog()
     {
         // Returned unshown, like the proposal list.
         var dialog = Object.Instantiate(VisualPrefabsHolder.Instance.PutOnMarketConfirmDialogPrefab)
                            .GetComponent<PutOnMarketConfirmDialog>();
         return dialog;
     }

    /// <summary>
    /// Диалоговое окно для обратной связи
    /// </summary>
    /// <returns></returns>
    public static FeedbackFormDialog ShowFeedbackFormDialog(ButtonPressedHandler handler)
    {
        // Creates the feedback form; its own class checks the text before OK is accepted.
        var messageBox = Object.Instantiate(VisualPrefabsHolder.Instance.FeedbackFormDialogPrefab)
                           .GetComponent<FeedbackFormDialog>();

        // This four-argument MessageBoxShowDialogParams call passes no message arguments; the
        // caption key is fixed.
        messageBox.ShowDialog(new MessageBoxShowDialogParams("initialize_game.support_dialog.caption", null,
                                                             handler, null),
                              ECanvasType.ModalWindow);
        return messageBox;
    }

    #endregion

}
