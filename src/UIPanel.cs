/*
 * Base for UI panels. Awake caches child Images and Texts, using the first Image as BackImg, and
 * then calls Adapt. Start calls AssignText. Show and Hide update the Showing flag and call LShow
 * or LHide, which by default activate or deactivate the GameObject. UIToTransparency and UIToWhite
 * clear every graphic and then fade it to white with DOTween.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIPanel : LBehaviour
{

    public UIPanelEnum panel_name;

    //各种image和text的集合
    [HideInInspector]
    public List<Image> imagelist;
    [HideInInspector]
    public List<Text> textlist;

    bool showing;

    [HideInInspector]
    public Image BackImg;

    public bool Showing
    {
        get
        {
            return showing;
        }
    }

    //得到所有的image和text
    public override void GetCompontents()
    {
        // These lists include this object and its active children at Awake, in hierarchy order;
        // graphics added or enabled later are left out.
        imagelist = GetComponentsInChildren<Image>().ChangeToList();
        textlist = GetComponentsInChildren<Text>().ChangeToList();

        if (imagelist.Count > 0)
        {
            // BackImg is the first Image found, which is this object's own Image if it has one.
            BackImg = imagelist[0];
        }
    }

    public override void Init()
    {
        Adapt();
    }


    public override void InitLater()
    {
        base.InitLater();
        //显示文字
        AssignText();
    }

    public void Show()
    {
        // The flag is set before LShow, so an override already sees Showing as true.
        showing = true;

        //执行子类需要做的方法
        LShow();

    }

    public void Hide()
    {
        showing = false;

        //执行子类需要做的方法
        LHide();
    }

    protected virtual void LShow()
    {
        gameObject.SetActive(true);
    }

    protected virtual void LHide()
    {
        gameObject.SetActive(false);
    }

    public void SetShowing(bool state)
    {
        showing = state;
    }

    //关闭面板
    public virtual void OnCloseBtnClick()
    {
        // Plays click clip 0, then hides through LHide.
        OnClick();
        Hide();
    }
    /// <summary>
    /// 父类点击音效，子类直接继承即可
    /// </summary>
    public virtual void OnClick(int i = 0)
    {
        // Does nothing when there is no SFXManager instance or no clip at index i.
        SFXManager.PlayClip(i);
    }

    /// <summary>
    /// 判断语言，显示该语言的界面文字，每个面板可以不同
    /// </summary>
    protected virtual void AssignText()
    {

    }

    public virtual void Adapt()
    {

    }

    public void UIToTransparency()
    {
        for (int i = 0; i < imagelist.Count; i++)
        {
            // Clear makes every channel zero, including alpha, so the later fade to white
            // restores both colour and opacity.
            imagelist[i].color = Color.clear;
        }

        for (int i = 0; i < textlist.Count; i++)
        {
            textlist[i].color = Color.clear;
        }
    }

    /// <summary>
    /// ui面板渐变时白色发光中的文字渐显
    /// </summary>
    public void UIToWhite()
    {
        for (int i = 0; i < imagelist.Count; i++)
        {
            // Images named BtnMask are skipped and keep whatever colour they had, which stays
            // clear after UIToTransparency.
            if (imagelist[i].name.Equals("BtnMask"))
            {
                continue;
            }

            // Tweens over 0.3 s to pure white, so any image tinted another colour ends up white.
            imagelist[i].DOColor(Color.white, 0.3f);

        }

        for (int i = 0; i < textlist.Count; i++)
        {
            textlist[i].DOColor(Color.white, 0.3f);
        }
    }

}
