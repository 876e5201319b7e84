/*
 * Shows a title and message from GenericModalData when it opens, with the title forced to upper
 * case; a null title would throw at ToUpper.
 */
using UnityEngine;
using UnityEngine.UI;

using static Extensions;

public class GenericModal : SubView {

    #region Inspector Configurables

    [SerializeField]
    private Text title = null;

    [SerializeField]
    private Text message = null;

    #endregion Inspector Configurables

    #region Life Cycle

    protected override void OnOpen(object data) {
        var viewData = data.CastToType<GenericModalData>();
        message.text = viewData.Message;
        title.text = viewData.Title.ToUpper();
    }

    #endregion Life Cycle
}
