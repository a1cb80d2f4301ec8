/*
 * Keeps a UI element at the mouse position plus an offset. The constructor reparents the element
 * under showRoot, resets its scale, centers its anchors and pivot, and picks the camera the
 * conversion needs. updatePos, which the owner must call each frame, converts the mouse screen
 * point into the parent's local space and writes it as the anchored position.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class UIObjFollowMouse1
{

    private Vector2 offset;                          // 本地坐标偏移量
    private Camera UICamera;                         // UI摄像机
    private RectTransform followRect;                // 要跟随的UI
    private RectTransform parentRect;                // 父Rect
    private bool hasFollow;                          // 已经跟随了？


    public UIObjFollowMouse1(RectTransform followRect, Vector2 offset, Camera cam, Transform showRoot)
    {
        if (hasFollow == false)
        {
            hasFollow = true;
            this.followRect = followRect;
            this.offset = offset;
            // showRoot must carry a Canvas as well as a RectTransform, because the Canvas render
            // mode is read just below.
            parentRect = showRoot.GetComponent<RectTransform>();      // 记录父Rect

            // 设置父节点 设置新的相对位置和原始缩放
            followRect.SetParent(parentRect, false);

            if (parentRect.GetComponent<Canvas>().renderMode == RenderMode.ScreenSpaceOverlay)
            {
                // For a Screen Space Overlay canvas the conversion takes a null camera, while
                // other modes need the given one.
                UICamera = null;
            }
            else
            {
                // 设置UI框体的UI摄像机
                UICamera = cam;
            }
            // UI设置
            followRect.localScale = Vector3.one;
            followRect.anchorMin = new Vector2(0.5f, 0.5f);
            followRect.anchorMax = new Vector2(0.5f, 0.5f);
            followRect.pivot = new Vector2(0.5f, 0.5f);
        }
    }

    #region 功能函数

    /// <summary>
    /// 采用刷新方法，使其始终位于鼠标的右下角
    /// </summary>
    public void updatePos()
    {
        //  坐标转换核心 得到对应本地坐标，并加上偏移
        if (followRect != null)
        {
            Vector2 localPos;
            // If the point does not fall on the parent's plane, the call returns false and the
            // element keeps its last position.
            if (RectTransformUtility.ScreenPointToLocalPointInRectangle(parentRect, new Vector2(Input.mousePosition.x, Input.mousePosition.y), UICamera, out localPos))
            {
                followRect.anchoredPosition = localPos + offset;     // 将UI对象的本地位置设置为与鼠标本地位置相同
            }
        }
    }

    /// <summary>
    /// 获取目标的根节点Transform
    /// </summary>
    public static Transform getRootTransform(Transform t)
    {
        // Returns t itself when it has no parent.
        Transform temp = t;
        while (temp.parent != null)
        {
            temp = temp.parent;
        }
        return temp;
    }

    #endregion
}

public class tesFollowMouse : UnityEngine.MonoBehaviour
{
    public GameObject uilement;

	IEnumerator Start () {
        yield return null;
    }

    void Update()
    {

    }
	
}
