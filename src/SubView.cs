/*
 * Base for every overlay view: Open and Close toggle the GameObject and call the OnOpen and
 * OnClose hooks, each guarded by the open flag so that repeated calls do nothing. An optional
 * hideable child can be hidden and shown on its own, with a three-state tracker skipping redundant
 * changes and firing OnContentHidden or OnContentUnhidden. SetSortOrder puts the view's canvas on
 * a shared sorting layer at the given order.
 */
using UnityEngine;

public abstract class SubView : MonoBehaviour {

    #region Constants / Statics

    private const string SUBVIEW_SORT_LAYER = "SubViews";

    #endregion  Constants / Statics

    #region Inspector Configurables

    [SerializeField]
    private GameObject hideableContent = null;

    [SerializeField]
    private bool hideHUDWhileOpen = false;

    [SerializeField]
    private bool dontCauseOtherSubviewsToHideContent = false;

    [SerializeField]
    private Canvas canvas = null;

    #endregion Inspector Configurables

    public bool HideHUDWhileOpen => hideHUDWhileOpen;

    public bool DontCauseOtherSubviewsToHideContent => dontCauseOtherSubviewsToHideContent;

    private bool open;

    #region Public Methods

    public void Open(object data) {
        if (open) {
            return;
        }

        open = true;
        // When a hideable object is set, resetting to NotSpecified makes the UnhideContent call
        // below run even if the content was last marked NotHidden. A reopened view therefore
        // always starts with its content shown and the unhide hook fired.
        contentHideState = ContentHideState.NotSpecified;

        gameObject.SetActive(true);
        UnhideContent();
        OnOpen(data);
    }

    public void Close() {
        if (!open) {
            return;
        }

        open = false;

        // The object is deactivated before OnClose runs, so overrides run on an inactive view.
        gameObject.SetActive(false);
        OnClose();
    }

    public void HideContent() {
        if (hideableContent == null || contentHideState == ContentHideState.Hidden) {
            return;
        }
        contentHideState = ContentHideState.Hidden;
        hideableContent.SetActive(false);
        OnContentHidden();
    }

    public void UnhideContent() {
        if (hideableContent == null || contentHideState == ContentHideState.NotHidden) {
            return;
        }
        contentHideState = ContentHideState.NotHidden;
        hideableContent.SetActive(true);
        OnContentUnhidden();
    }

    public void SetSortOrder(int order) {
        canvas.overrideSorting = true;
        canvas.sortingLayerName = SUBVIEW_SORT_LAYER;
        canvas.sortingOrder = order;
    }

    #endregion Public Methods

    #region Life Cycle

    protected virtual void OnOpen(object data) { }

    protected virtual void OnClose() { }

    protected virtual void OnContentHidden() { }

    protected virtual void OnContentUnhidden() { }

    #endregion Life Cycle

    private ContentHideState contentHideState = ContentHideState.NotSpecified;
    private enum ContentHideState { NotSpecified, NotHidden, Hidden }

}
