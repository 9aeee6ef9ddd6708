// Stand-in for the player's finger on the touch screen (the engine's input module, which Unity drives from the
// device): a tap, a drag and typing into an input field, sent through the EventSystem as a touch would be.
using UnityEngine.UI;

namespace UnityEngine.EventSystems
{
    public static class Finger
    {
        static bool Usable(GameObject go)
        {
            if (go == null || !go.activeInHierarchy) return false;
            foreach (var s in go.GetComponents<Selectable>()) if (s.isActiveAndEnabled && !s.IsInteractable()) return false;
            return true;
        }

        // A touch on go: enter, down (bubbling up to the first object that handles it; the selection moves as the
        // engine does), up and click on the pressed object when it is also the click handler of go, then exit.
        public static bool Tap(GameObject go)
        {
            if (!Usable(go)) return false;
            var es = EventSystem.current;
            var e = new PointerEventData(es);
            for (var t = go.transform; t != null; t = t.parent) ExecuteEvents.Execute(t.gameObject, e, ExecuteEvents.pointerEnterHandler);
            if (ExecuteEvents.GetEventHandler<ISelectHandler>(go) != es.currentSelectedGameObject) es.SetSelectedGameObject(null, e);
            var press = ExecuteEvents.ExecuteHierarchy(go, e, ExecuteEvents.pointerDownHandler) ?? ExecuteEvents.GetEventHandler<IPointerClickHandler>(go);
            ExecuteEvents.Execute(press, e, ExecuteEvents.pointerUpHandler);
            if (press != null && press == ExecuteEvents.GetEventHandler<IPointerClickHandler>(go)) ExecuteEvents.Execute(press, e, ExecuteEvents.pointerClickHandler);
            ExecuteEvents.ExecuteHierarchy(go, e, ExecuteEvents.pointerExitHandler);
            return true;
        }

        // A finger put down on go and moved by delta (screen pixels, y up) before it is lifted: enter, down, then begin
        // drag, drag and end drag on the first object from go upward that handles a drag, up on the pressed object (no
        // click, as the pointer moved), then exit. False when nothing there handles a drag.
        public static bool Drag(GameObject go, Vector2 delta)
        {
            var drag = ExecuteEvents.GetEventHandler<IDragHandler>(go);
            if (!Usable(go) || drag == null) return false;
            var es = EventSystem.current;
            var e = new PointerEventData(es) { pointerDrag = drag };
            for (var t = go.transform; t != null; t = t.parent) ExecuteEvents.Execute(t.gameObject, e, ExecuteEvents.pointerEnterHandler);
            var press = ExecuteEvents.ExecuteHierarchy(go, e, ExecuteEvents.pointerDownHandler);
            ExecuteEvents.Execute(drag, e, ExecuteEvents.beginDragHandler);
            e.delta = delta;
            ExecuteEvents.Execute(drag, e, ExecuteEvents.dragHandler);
            ExecuteEvents.Execute(press, e, ExecuteEvents.pointerUpHandler);
            ExecuteEvents.Execute(drag, e, ExecuteEvents.endDragHandler);
            ExecuteEvents.ExecuteHierarchy(go, e, ExecuteEvents.pointerExitHandler);
            return true;
        }

        // Focuses the input field of go, sets its text (onValueChanged) and leaves it (onEndEdit).
        public static bool Type(GameObject go, string text)
        {
            if (!Usable(go)) return false;
            var f = go.GetComponents<InputField>();
            if (f.Length == 0 || !f[0].isActiveAndEnabled) return false;
            var es = EventSystem.current;
            es.SetSelectedGameObject(go);
            f[0].ActivateInputField();
            f[0].text = text;
            es.SetSelectedGameObject(null);
            return true;
        }
    }
}
