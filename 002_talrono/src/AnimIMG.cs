/*
 * Fades a UI picture in and out. It can use its own Image sprite or a SkeletonGraphic animation on
 * its first child. show picks the mode, stores the path and callback, and starts showProc on the
 * shared FuncTask host. showProc loads the resource, fades it in, clears isAnim and passes the
 * loaded path to the callback. close is skipped while isAnim is set or nothing is showing;
 * otherwise it runs closeProc, which fades out whichever part has content and disables both.
 * isShowIMG decides which component isShowing reads.
 */
using UnityEngine;
using System.Collections;
using Spine.Unity;

public class AnimIMG : UnityEngine.UI.Image {

    public bool isAnim;
    public bool keepShow;
    public string setResPath;
    public string loadedResPath;
    public tollgateIMGpos p;
    public SkeletonGraphic sk;
    public bool isShowIMG;

    System.Action<string> loadEnd;

    public void show(string resPath, tollgateIMGpos p, System.Action<string> onload)
    {

        if(sk==null)
        {
            // The spine component is looked up lazily on the first child, so that child must carry
            // a SkeletonGraphic.
            sk = transform.GetChild(0).GetComponent<SkeletonGraphic>();
        }

        // A show that arrives during a running fade logs an error and hides both parts before
        // starting again.
        if (isAnim)
        {
            isAnim = false;
            sk.enabled = false;
            this.enabled = false;
            Debug.LogError("AnimIMG ia animing");
        }
        isAnim = true;
        
        setResPath = resPath;
        this.p = p;
        this.loadEnd = onload;

        // Starts fully transparent so the alpha-grow coroutine fades up from zero.
        this.color = new Color(1f, 1f, 1f, 0f);

        // Spine mode needs a path that begins with cards1 and an existing resource at the path
        // plus "a". A resPath shorter than six characters makes Substring throw.
        if (resPath.Substring(0, 6) == "cards1" && ResLoader.ResExsitUsePath(resPath+"a"))
        {
            sk.enabled = true;
            this.enabled = false;
            isShowIMG = false;
        }
        else
        {
            sk.enabled = false;
            this.enabled = true;
            isShowIMG = true;
        }

        // Runs on FuncTask.self, so the coroutine lives with that host rather than with this
        // component.
        FuncTask.self.StartCoroutine(showProc());
    }
    IEnumerator showProc()
    {
        if (isShowIMG)
        {
            loadedResPath = setResPath;
            
            ResLoader.LoadTask<Sprite> sp = ResLoader.LoadOrPeek<Sprite>(loadedResPath);
            yield return sp;
            sprite = sp.peekResult;
            SetNativeSize();
            yield return IMGAnimFunc.setImgAlhpaGrow(this, 0.03f);
        }
        else
        {
            loadedResPath = setResPath + "a";
            yield return ResExtern.setSpine1(sk, loadedResPath);
            sk.rectTransform.anchoredPosition = Vector2.zero;
            yield return IMGAnimFunc.setImgAlhpaGrow(sk, 0.03f);
        }
        isAnim = false;
        loadEnd(loadedResPath);
    }
    public void close()
    {
        if (isAnim)
            return;
        if (!isShowing())
            return;
        if (sprite != null || (sk != null && sk.skeletonDataAsset != null))
        {
            isAnim = true;
            FuncTask.self.StartCoroutine(closeProc());
        }
    }


    IEnumerator closeProc()
    {
        if (sprite != null)
        {
            yield return IMGAnimFunc.setIMGAlphaFall(this, 0.03f);
            sprite = null;
            this.enabled = false;
        }

        if (sk != null && sk.skeletonDataAsset != null)
        {
            yield return IMGAnimFunc.setIMGAlphaFall(sk, 0.03f);
            sk.skeletonDataAsset = null;
            sk.enabled = false;
        }
        // Both parts end disabled whichever branches ran above, so isShowing reports false
        // afterwards.
        this.enabled = false;
        sk.enabled = false;
        isAnim = false;
    }

    public bool isShowing()
    {
        if(isShowIMG)
            return this.enabled;
        else if (sk != null)
            return sk.enabled;
        else
            return false;
    }



}
