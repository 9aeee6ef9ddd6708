/*
 * Base for chat bubbles: Set chooses a sticker or text for the message words, stamps the local
 * time, and resizes the layout to fit.
 */
using UnityEngine;
using UnityEngine.UI;

public abstract class ChatItemRoomMessage : ChatItemSize
{
    [SerializeField]
    protected ChatMain chatmain;
    [SerializeField]
    private EmoticonText content;
    [SerializeField]
    private Text time;
    [SerializeField]
    private Image sticker;
    protected ChatMessageRecords data;

    protected void Set(ChatMessageRecords data)
    {
        Sprite stickerSprite;
        // When the words match a sticker, the text is hidden and the sticker is shown instead. The
        // sticker Image is optional, but content and time must be assigned.
        bool isSticker = StickerManager.TryGetSticker(data.words, out stickerSprite);
        if (sticker != null)
        {
            this.sticker.sprite = stickerSprite;
        }

        this.content.SourceText = data.words;
        this.content.gameObject.SetActive(!isSticker);
        if (sticker != null)
        {
            this.sticker.gameObject.SetActive(isSticker);
        }

        System.DateTime Time = TimerManager.instance.transDateTime(data.nowTime, LoginConfig.localTimeZone);
        // A message converted to 14:05 local time shows as 14:05; the 24-hour format drops the
        // date.
        this.time.text = Time.ToString("HH:mm");

        this.Resize();
    }

    public void OnClick()
    {
        StartCoroutine(ChatMain.instance.PlayerInfo.Show(this.data.name));
    }
}
