/*
 * Extension helpers that set a UI Image sprite or a Spine SkeletonGraphic from a resource path
 * loaded through ResLoader. Each one starts a coroutine on FuncTask.self that yields the LoadTask
 * until loading ends. It then applies the result and calls the optional callback.
 */
using Spine.Unity;
using UnityEngine.UI;
using UnityEngine;
using System.Collections;

public static class ResExtern
{
    public static void setIMG(this Image img, string res, UnityEngine.Events.UnityAction endac = null)
    {
        FuncTask.self.StartCoroutine(loadSP(img, res, endac));
    }

    static IEnumerator loadSP(Image img, string res, UnityEngine.Events.UnityAction endac)
    {
        ResLoader.LoadTask<Sprite> re = ResLoader.LoadOrPeek<Sprite>(res);
        yield return re;
        // A destroyed Image compares equal to null in Unity, so an Image removed during the load
        // is left alone and its callback is skipped.
        if (img != null)
        {
            img.sprite = re.peekResult;
            if (endac != null)
            {
                endac.Invoke();
            }
        }
    }

    /// <summary>
    /// 异步加载spine动画黄，时间上不能立即获得结果
    /// </summary>
    public static void setSpine(SkeletonGraphic rolespine, string res, UnityEngine.Events.UnityAction endac = null)
    {
        rolespine.gameObject.SetActive(false);
        FuncTask.self.StartCoroutine(loadSpine(rolespine, res, endac));
    }

    public static IEnumerator setSpine1(SkeletonGraphic rolespine, string res)
    {
        // Because this is an iterator, the object is hidden only when the caller starts running
        // it.
        rolespine.gameObject.SetActive(false);
        yield return loadSpine(rolespine, res);
    }

    static IEnumerator loadSpine(SkeletonGraphic rolespine, string res, UnityEngine.Events.UnityAction endac = null)
    {
        ResLoader.LoadTask<SkeletonDataAsset> sk = ResLoader.LoadOrPeek<SkeletonDataAsset>(res);
        yield return sk;
        // The component is rebuilt from the new data asset and then shown, and the skeleton's
        // first animation is queued, looping, on track 0.
        rolespine.Clear();
        rolespine.enabled = true;
        rolespine.skeletonDataAsset = sk.peekResult;
        rolespine.Initialize(true);
        rolespine.UpdateMesh();
        rolespine.gameObject.SetActive(true);
        rolespine.AnimationState.AddAnimation(0, rolespine.SkeletonData.Animations.Items[0], true, 0);
        if (endac != null)
        {
            endac.Invoke();
        }
    }

}
