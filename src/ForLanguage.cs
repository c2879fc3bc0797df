/*
 * Adapts a UI object once, in Awake, to the system language reported by SellerioKit. In Active
 * mode it shows or hides the object; in Sprite mode it replaces the Image sprite only when this
 * component's language setting matches the system.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 行为模式
/// </summary>
public enum ChangeMode
{
    Active,
    Sprite

}

public enum LLanguage
{
    CN,
    EN
}

/// <summary>
/// 根据系统语言切换图片
/// </summary>
public class LanguageCheck : MonoBehaviour
{
    public ChangeMode mode;
    public LLanguage language;
    public Sprite sprite;
	public Vector2 size;


    void Awake()
    {

        switch (mode)
        {
            case ChangeMode.Active:
                // Objects marked CN stay visible only on Chinese systems, and objects marked EN
                // only on all other systems.
                gameObject.SetActive(language == LLanguage.CN ? (!SellerioKit.IFEnglish) : SellerioKit.IFEnglish);
                break;
            case ChangeMode.Sprite:
                if ((SellerioKit.IFEnglish && language == LLanguage.EN ) || ( !SellerioKit.IFEnglish && language == LLanguage.CN))
                {
                    Image tempimage = GetComponent<Image>();
                    tempimage.sprite = sprite;
					// A zero size.x means "keep the current size"; any other value replaces
					// sizeDelta along with the sprite.
					if (size.x != 0)
					{
						tempimage.rectTransform.sizeDelta = size;
					}
                }
                break;
            default:
                break;
        }
    }
}
