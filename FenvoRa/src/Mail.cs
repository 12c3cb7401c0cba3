/*
 * Fills one mail card from a MailTable row. The row's paper type picks a text or an image layout,
 * and the current language picks the normal or the large variant of that layout, so at most one of
 * the four panels ends up visible. The text always comes from the localized text row named by
 * descTextId. Image mail also gets a sprite, looked up by name in the mail panel's atlas, and a
 * line spacing that depends on the language. mailStateType records which pose the card is in.
 */
using static E;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class Mail : MonoBehaviour
{
    /// <summary>
    /// One MailTable row: paperType selects the layout, descTextId the text row and ImageName the
    /// atlas sprite used for image mail.
    /// </summary>
    [JalvoNor.SQLite.TableAttribute("MailTable")]
    public struct Info
    {
        public int id;
        public MailPaperType paperType;
        public int descTextId;
        public string ImageName;
        public int dataKey;
    }

    public RectTransform myRecttransfom;
    public Image backgroundImage;
    public GameObject textTypePanel;
    public GameObject _textLargeTypePanel;
    public GameObject ImageTypePanel;
    public GameObject _imageTypeLargePanel;
    public Text descText_TextType;
    public Text _descText_TextLargeType; 
    public Text descText_ImageType;
    public Text _descText_ImageTypeLarge;
    public Image contentImage;
    public Image _contentImageTypeLarge;
    public Image blackCoverImage;

    public void SetMail(UIMailPanel utill, Info info)
    {
        // All four panels are switched off first, so a reused card never keeps the layout of its
        // previous mail. A paper type other than TEXT or IMAGE leaves the card blank.
        textTypePanel.SetActive(false);
        _textLargeTypePanel.SetActive(false);
        ImageTypePanel.SetActive(false);
        _imageTypeLargePanel.SetActive(false);

        bool showLargePanel = ShouldShowLargePanel();

        if (info.paperType == MailPaperType.TEXT)
        {
            if (showLargePanel)
            {
                SetTextType(info, _descText_TextLargeType);
                _textLargeTypePanel.SetActive(true);
            }
            else
            {
                SetTextType(info, descText_TextType);
                textTypePanel.SetActive(true);
            }
        }
        else if (info.paperType == MailPaperType.IMAGE)
        {
            if (showLargePanel)
            {
                SetImageType(info, _descText_ImageTypeLarge, _contentImageTypeLarge, utill);
                _imageTypeLargePanel.SetActive(true);
            }
            else
            {
                SetImageType(info, descText_ImageType, contentImage, utill);
                ImageTypePanel.SetActive(true);
            }
        }
    }

    private static bool ShouldShowLargePanel()
    {
        // Korean, Japanese and German use the large panels, and every other language uses the
        // normal ones.
        return (int)Global.language == (int)Language.Korean ||
                (int)Global.language == (int)Language.Japan ||
                (int)Global.language == (int)Language.Germany;
    }

    private static void SetTextType(Info info, Text targetText)
    {
        GameData_TextRow textRow = Managers.localData.GetTextRow(info.descTextId);
        // TextUtil.Replace runs on the localized string before it is shown, the same as for image
        // mail.
        targetText.text = TextUtil.Replace(textRow.GetText(Global.language));
    }

    private static void SetImageType(Info info, Text targetText, Image targetImage, UIMailPanel utill)
    {
        GameData_TextRow textRow = Managers.localData.GetTextRow(info.descTextId);
        targetText.text = TextUtil.Replace(textRow.GetText(Global.language));
        // Only image mail sets a line spacing; text mail keeps whatever spacing its Text component
        // already has.
        targetText.lineSpacing = GetLineHeightFactor();

        // A name that is missing from the atlas leaves whatever GetSprite returns for it on the
        // image.
        targetImage.sprite = utill.mailAtlas.GetSprite(info.ImageName);
    }

    private static float GetLineHeightFactor()
    {
        // For example, English or German gives 0.82, Simplified Chinese gives 0.68, and any other
        // language, such as Korean, gives 1.
        if ((int)Global.language == (int)Language.English ||
            (int)Global.language == (int)Language.Germany)
        {
            return 0.82f;
        }
        else if ((int)Global.language == (int)Language.Chinese_Simplified)
        {
            return 0.68f;
        }
        else
        {
            return 1f;
        }
    }

    /// <summary>
    /// Poses of a mail card; the values index UIMailPanel's pose tables, where Normal is the top
    /// card's rest pose and End the pose of a card swiped away.
    /// </summary>
    public enum MailState
    {
        Normal,
        Move,
        Begin,
        End
    }

    public MailState mailStateType;

    public RectTransform rectTransform
    {
        get
        {
            return myRecttransfom;
        }
    }
}
