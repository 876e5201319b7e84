/*
 * Fills a confirmation dialog from ConfirmationModalData when it opens: the message as given, the
 * title in upper case, the confirm button bound to OnConfirm and every cancel button bound to
 * OnCancel. Title must not be null, since ToUpper is called on it.
 */
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;

using static Extensions;

public class ConfirmationModal : SubView {

    #region Inspector Configurables

    [SerializeField]
    private Text title = null;

    [SerializeField]
    private Text message = null;

    [SerializeField]
    private Button confirmButton = null;

    [SerializeField]
    private List<Button> cancelButtons = null;

    #endregion Inspector Configurables

    #region Life Cycle

    protected override void OnOpen(object data) {
        var modalData = data.CastToType<ConfirmationModalData>();
        message.text = modalData.Message;
        title.text = modalData.Title.ToUpper();
        confirmButton.SetAction(modalData.OnConfirm);
        cancelButtons.ForEach(button => button.SetAction(modalData.OnCancel));
    }

    #endregion Life Cycle
}
