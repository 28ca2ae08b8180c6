/*
 * Wraps the ScrollRect that holds the family tree. The viewport and content rects are cached
 * lazily on first use. The class resizes and scales the content and, on every scroll, forwards the
 * content's anchored position to JiaZuTree.UpdateByView so that only visible heads are drawn.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIScrollViewNode : MonoBehaviour {

    public JiaZuTree jiazutree;

    RectTransform _scroviewRect;
    RectTransform _contentRect;
    private ScrollRect scrollRect;

    [SerializeField] private RectTransform treeRootNode;

    /// <summary>
    /// The listener is added only on the first call; later calls find scrollRect already set.
    /// </summary>
    private ScrollRect GetScrollRect() {
        if (!scrollRect) {
            scrollRect = this.GetComponent<ScrollRect>();
            _scroviewRect = scrollRect.GetComponent<RectTransform>();
            _contentRect = scrollRect.content.GetComponent<RectTransform>();
            scrollRect.onValueChanged.AddListener(OnScrollRectValueChange);
        }
        return scrollRect;
    }

    /// 滚动视野的时候
    private void OnScrollRectValueChange(Vector2 vect) {
        if (jiazutree != null) {
            jiazutree.UpdateByView(_contentRect.anchoredPosition);
        }
        float movey = _contentRect.anchoredPosition.y;
        UpdateScroView(movey);
    }

    public void UpdateScroView(float y) {
    }

    public void ScaleView(float factor) {
        GetScrollRect();
        // Scales the content about its pivot with z kept at 1, then rebuilds the layout at once.
        _contentRect.localScale = new Vector3(factor, factor, 1);
        LayoutRebuilder.ForceRebuildLayoutImmediate(_contentRect);
    }

    //返回视野大小
    public Vector2 GetViewSize() {
        GetScrollRect();
        return new Vector2(_scroviewRect.rect.width, _scroviewRect.rect.height);
    }

    /// <summary>
    /// The content is made at least the viewport size. The root is then placed and the scroll set
    /// to the left edge and vertical middle. Finally the change handler is called directly, so the
    /// tree draws even if the scroll position did not change.
    /// </summary>
    public void UpdateShow(Vector2 startPos, float w, float h) {
        GetScrollRect();
        //显示大小
        Vector2 viewsize = GetViewSize();
        float viewW = viewsize.x;
        float viewH = viewsize.y;

        w = Mathf.Max(viewW, w);
        h = Mathf.Max(viewH, h);

        _contentRect.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, w);
        _contentRect.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, h);
        LayoutRebuilder.ForceRebuildLayoutImmediate(_contentRect);

        treeRootNode.anchoredPosition = startPos;

        GetScrollRect().normalizedPosition = new Vector2(0, 0.5f);
        OnScrollRectValueChange(Vector2.zero);
    }
}
