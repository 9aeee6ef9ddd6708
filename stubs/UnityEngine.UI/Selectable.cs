// Stand-in for UnityEngine.UI's selectables (the Unity engine can't be had here): Selectable, Button, Toggle,
// ToggleGroup, InputField, Dropdown, Scrollbar and ScrollRect. They keep the values the game sets and
// reads, raise their events as the engine does, and react to the pointer events Finger sends (a scroll view's
// content follows a drag). Parts a prefab would wire (target graphic, text of an input field, content of a
// scroll view...) are found by their default names when not set, so blank placeholder objects answer with
// blank parts.
using System;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public struct Navigation
    {
        public enum Mode { None = 0, Horizontal = 1, Vertical = 2, Automatic = 3, Explicit = 4 }
        public Mode mode { get; set; }
    }

    public struct SpriteState
    {
        public Sprite highlightedSprite { get; set; }
        public Sprite pressedSprite { get; set; }
        public Sprite disabledSprite { get; set; }
    }

    public class Selectable : UIBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerEnterHandler, IPointerExitHandler, ISelectHandler, IDeselectHandler
    {
        public enum Transition { None, ColorTint, SpriteSwap, Animation }
        protected enum SelectionState { Normal, Highlighted, Pressed, Disabled }

        Graphic m_TargetGraphic;
        bool m_Interactable = true, m_Down, m_Inside, m_Selected;

        /// <summary>
        /// Read-only and always ColorTint in this stub, while Unity lets the transition be set.
        /// </summary>
        public Transition transition { get; } = Transition.ColorTint;
        public SpriteState spriteState { get; set; }
        public Navigation navigation { get; set; } = new Navigation { mode = Navigation.Mode.Automatic };
        public Image image => (m_TargetGraphic != null ? m_TargetGraphic : m_TargetGraphic = GetComponent<Graphic>() ?? GetComponent<Image>()) as Image;

        public bool interactable
        {
            get => m_Interactable;
            set
            {
                if (m_Interactable == value) return;
                m_Interactable = value;
                // With no current EventSystem this line throws, while Unity checks for null first;
                // Select and OnPointerDown below lack the same check.
                if (!value && EventSystem.current.currentSelectedGameObject == gameObject) EventSystem.current.SetSelectedGameObject(null);
                Transit(false);
            }
        }
        /// <summary>
        /// Only the flag is read here; Unity also answers false when an enclosing CanvasGroup
        /// disallows interaction.
        /// </summary>
        public virtual bool IsInteractable() => m_Interactable;

        void Transit(bool instant) => DoStateTransition(IsActive() && !IsInteractable() ? SelectionState.Disabled
            : m_Down ? SelectionState.Pressed : m_Inside || m_Selected ? SelectionState.Highlighted : SelectionState.Normal, instant);
        /// <summary>
        /// Empty in this stub, so no state change alters a colour or sprite; Unity tints, swaps or
        /// animates the target graphic here.
        /// </summary>
        protected virtual void DoStateTransition(SelectionState state, bool instant) { }

        protected override void OnEnable() => Transit(true);
        protected override void OnDisable() => m_Down = m_Inside = m_Selected = false;

        public virtual void Select()
        {
            if (!EventSystem.current.alreadySelecting) EventSystem.current.SetSelectedGameObject(gameObject);
        }

        public virtual void OnPointerDown(PointerEventData eventData)
        {
            if (IsInteractable() && navigation.mode != Navigation.Mode.None) EventSystem.current.SetSelectedGameObject(gameObject, eventData);
            m_Down = true;
            Transit(false);
        }
        public virtual void OnPointerUp(PointerEventData eventData) { m_Down = false; Transit(false); }
        public virtual void OnPointerEnter(PointerEventData eventData) { m_Inside = true; Transit(false); }
        public virtual void OnPointerExit(PointerEventData eventData) { m_Inside = false; Transit(false); }
        public virtual void OnSelect(BaseEventData eventData) { m_Selected = true; Transit(false); }
        public virtual void OnDeselect(BaseEventData eventData) { m_Selected = false; Transit(false); }

        // A part a prefab would wire: the field when set, else the child of that default name.
        internal static T Part<T>(ref T field, Transform parent, string name) where T : Component =>
            field != null ? field : field = parent != null ? parent.Find(name)?.GetComponent<T>() : null;
    }

    public class Button : Selectable, IPointerClickHandler
    {
        [Serializable] public class ButtonClickedEvent : UnityEvent { }

        [SerializeField] ButtonClickedEvent m_OnClick = new ButtonClickedEvent();
        public ButtonClickedEvent onClick { get => m_OnClick; set => m_OnClick = value; }

        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (IsActive() && IsInteractable()) m_OnClick.Invoke();
        }
    }

    public class Toggle : Selectable, IPointerClickHandler
    {
        [Serializable] public class ToggleEvent : UnityEvent<bool> { }

        public ToggleEvent onValueChanged = new ToggleEvent();
        bool m_IsOn;
        ToggleGroup m_Group, m_In;

        public ToggleGroup group { get => m_Group; set { bool changed = value != m_Group; m_Group = value; Join(value, changed); } }

        // Leaves the group it is in and joins g while enabled; a toggle that is on turns the others of a new group off.
        void Join(ToggleGroup g, bool changed)
        {
            m_In?.m_Toggles.Remove(this);
            m_In = g != null && IsActive() ? g : null;
            if (m_In == null) return;
            m_In.m_Toggles.Add(this);
            if (changed && m_IsOn) m_In.NotifyToggleOn(this);
        }

        public bool isOn
        {
            get => m_IsOn;
            set
            {
                if (m_IsOn == value) return;
                m_IsOn = value;
                if (m_Group != null && IsActive() && (m_IsOn || !m_Group.allowSwitchOff && !m_Group.m_Toggles.Exists(t => t.m_IsOn)))
                {
                    m_IsOn = true;
                    m_Group.NotifyToggleOn(this);
                }
                onValueChanged.Invoke(m_IsOn);
            }
        }

        protected override void OnEnable() { base.OnEnable(); Join(m_Group, false); }
        protected override void OnDisable() { base.OnDisable(); Join(null, false); }

        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (IsActive() && IsInteractable()) isOn = !isOn;
        }
    }

    public class ToggleGroup : UIBehaviour
    {
        internal readonly List<Toggle> m_Toggles = new();
        public bool allowSwitchOff { get; set; }

        internal void NotifyToggleOn(Toggle toggle)
        {
            // There is no check that the toggle belongs to this group, unlike Unity, which throws
            // an ArgumentException for one outside it.
            foreach (var t in m_Toggles.ToArray()) if (t != toggle) t.isOn = false;
        }
    }

    public class InputField : Selectable
    {
        [Serializable] public class SubmitEvent : UnityEvent<string> { }
        [Serializable] public class OnChangeEvent : UnityEvent<string> { }

        Text m_TextComponent, m_Placeholder;
        string m_Text = "";
        bool m_AllowInput;

        public Text textComponent => Part(ref m_TextComponent, transform, "Text");
        public Graphic placeholder => Part(ref m_Placeholder, transform, "Placeholder");
        public int characterLimit { get; set; }
        [SerializeField] SubmitEvent m_OnEndEdit = new SubmitEvent();
        [SerializeField] OnChangeEvent m_OnValueChanged = new OnChangeEvent();
        public SubmitEvent onEndEdit => m_OnEndEdit;
        public OnChangeEvent onValueChanged => m_OnValueChanged;
        [Obsolete] public OnChangeEvent onValueChange => onValueChanged;
        public bool isFocused => m_AllowInput;

        public string text
        {
            get => m_Text;
            set
            {
                if (m_Text == value) return;
                value ??= "";
                m_Text = characterLimit > 0 && value.Length > characterLimit ? value.Substring(0, characterLimit) : value;
                if (textComponent != null) textComponent.text = m_Text;
                if (placeholder != null) placeholder.enabled = m_Text.Length == 0;
                onValueChanged.Invoke(m_Text);
            }
        }

        // Focus comes at once (the engine waits for the next frame); leaving it raises onEndEdit.
        public void ActivateInputField()
        {
            if (!IsActive() || !IsInteractable() || m_AllowInput) return;
            m_AllowInput = true;
            Select();
        }
        public void DeactivateInputField()
        {
            if (!m_AllowInput) return;
            m_AllowInput = false;
            onEndEdit.Invoke(m_Text);
        }
        /// <summary>
        /// Empty in this stub; Unity moves the caret to the end of the text.
        /// </summary>
        public void MoveTextEnd(bool shift) { }

        public override void OnSelect(BaseEventData eventData) { base.OnSelect(eventData); ActivateInputField(); }
        public override void OnDeselect(BaseEventData eventData) { DeactivateInputField(); base.OnDeselect(eventData); }
        protected override void OnDisable() { DeactivateInputField(); base.OnDisable(); }
    }

    public class Dropdown : Selectable, IPointerClickHandler
    {
        [Serializable]
        public class OptionData
        {
            public OptionData() { }
            public OptionData(string text) { this.text = text; }
            public string text { get; set; }
            public Sprite image { get; set; }
        }
        [Serializable] public class DropdownEvent : UnityEvent<int> { }

        Text m_CaptionText;
        List<OptionData> m_Options = new();
        int m_Value;
        GameObject m_List;

        public List<OptionData> options => m_Options;
        public DropdownEvent onValueChanged { get; } = new DropdownEvent();

        public int value
        {
            get => m_Value;
            set
            {
                if (value == m_Value || m_Options.Count == 0) return;
                m_Value = Mathf.Clamp(value, 0, m_Options.Count - 1);
                RefreshShownValue();
                onValueChanged.Invoke(m_Value);
            }
        }

        public void RefreshShownValue()
        {
            if (Part(ref m_CaptionText, transform, "Label") != null)
                m_CaptionText.text = m_Options.Count > 0 ? m_Options[Mathf.Clamp(m_Value, 0, m_Options.Count - 1)].text ?? "" : "";
        }
        public void AddOptions(List<OptionData> options) { m_Options.AddRange(options); RefreshShownValue(); }
        public void AddOptions(List<string> options) { foreach (var s in options) m_Options.Add(new OptionData(s)); RefreshShownValue(); }
        public void ClearOptions() { m_Options.Clear(); m_Value = 0; RefreshShownValue(); }

        // A tap opens the list: a child "Dropdown List" with a toggle "Item i: text" per option; choosing one sets value.
        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (!IsActive() || !IsInteractable() || m_List != null) return;
            m_List = new GameObject("Dropdown List");
            m_List.transform.SetParent(transform, false);
            for (int i = 0; i < m_Options.Count; i++)
            {
                int index = i;
                var item = new GameObject("Item " + i + ": " + m_Options[i].text);
                item.transform.SetParent(m_List.transform, false);
                item.AddComponent<Text>().text = m_Options[i].text ?? "";
                var toggle = item.AddComponent<Toggle>();
                toggle.isOn = i == m_Value;
                toggle.onValueChanged.AddListener(on => { value = index; Destroy(m_List); m_List = null; });
            }
        }
    }

    public class Scrollbar : Selectable
    {
        [Serializable] public class ScrollEvent : UnityEvent<float> { }

        float m_Value;
        public ScrollEvent onValueChanged { get; } = new ScrollEvent();
        public float value
        {
            get => m_Value;
            set { value = Mathf.Clamp01(value); if (value == m_Value) return; m_Value = value; onValueChanged.Invoke(value); }
        }
    }

    public class ScrollRect : UIBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
    {
        [Serializable] public class ScrollRectEvent : UnityEvent<Vector2> { }

        RectTransform m_Content, m_Viewport;
        Scrollbar m_VerticalScrollbar;
        Vector2 m_Position;

        public RectTransform viewport => Selectable.Part(ref m_Viewport, transform, "Viewport");
        public RectTransform content => Selectable.Part(ref m_Content, viewport, "Content");
        public Scrollbar verticalScrollbar => Selectable.Part(ref m_VerticalScrollbar, transform, "Scrollbar Vertical");
        public ScrollRectEvent onValueChanged { get; } = new ScrollRectEvent();

        public Vector2 normalizedPosition
        {
            get => m_Position;
            // Setting the position only stores it and raises onValueChanged at once; Unity also
            // moves the content to match.
            set { if (value == m_Position) return; m_Position = value; onValueChanged.Invoke(value); }
        }
        public float horizontalNormalizedPosition { get => m_Position.x; set => normalizedPosition = new Vector2(value, m_Position.y); }
        public float verticalNormalizedPosition { get => m_Position.y; set => normalizedPosition = new Vector2(m_Position.x, value); }

        /// <summary>
        /// A drag here moves the content with no bounds, elasticity or inertia and leaves
        /// normalizedPosition unchanged. Unity applies elasticity by default and updates the
        /// position and onValueChanged as the content moves.
        /// </summary>
        public virtual void OnBeginDrag(PointerEventData eventData) { }
        // The content follows the finger.
        public virtual void OnDrag(PointerEventData eventData) => content.anchoredPosition += eventData.delta;
        public virtual void OnEndDrag(PointerEventData eventData) { }
    }
}
