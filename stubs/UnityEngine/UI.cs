// Stand-in for Unity's UI system: UnityEngine.UI (Graphic, MaskableGraphic, Text, Image, RawImage,
// Button, InputField, ScrollRect, BaseMeshEffect, VertexHelper), UnityEngine.EventSystems
// (UIBehaviour, the pointer handler interfaces and PointerEventData), the UI-side UnityEngine types
// (Canvas, CanvasGroup, TextAnchor, UIVertex) and the UnityEngine.SceneManagement namespace (only named
// in `using`). The components are MonoBehaviours that hold their values; nothing is drawn or laid out.
using System;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.SceneManagement
{
}

namespace UnityEngine.EventSystems
{
    public abstract class UIBehaviour : MonoBehaviour
    {
        public virtual bool IsActive() => isActiveAndEnabled;
    }

    public interface IEventSystemHandler { }

    public interface IPointerDownHandler : IEventSystemHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }

    public interface IDragHandler : IEventSystemHandler
    {
        void OnDrag(PointerEventData eventData);
    }

    public interface IPointerUpHandler : IEventSystemHandler
    {
        void OnPointerUp(PointerEventData eventData);
    }

    /// A pointer (touch) event: the screen position of the pointer.
    public class PointerEventData
    {
        public Vector2 position { get; set; }
    }
}

namespace UnityEngine
{
    public enum TextAnchor
    {
        UpperLeft, UpperCenter, UpperRight,
        MiddleLeft, MiddleCenter, MiddleRight,
        LowerLeft, LowerCenter, LowerRight
    }

    /// One vertex of a UI mesh.
    public struct UIVertex
    {
        public Vector3 position;
        public Color32 color;
    }

    public sealed class Canvas : Behaviour
    {
        public Camera worldCamera { get; set; }
    }

    public sealed class CanvasGroup : Behaviour
    {
        public float alpha { get; set; } = 1f;
    }
}

namespace UnityEngine.UI
{
    public abstract class Graphic : UIBehaviour
    {
        public virtual Color color { get; set; } = Color.white;
        public virtual bool raycastTarget { get; set; } = true;
        public RectTransform rectTransform => transform as RectTransform;
        public virtual void SetNativeSize() { }
    }

    public abstract class MaskableGraphic : Graphic
    {
    }

    public class Text : MaskableGraphic
    {
        string value = "";
        public virtual string text { get => value; set => this.value = value ?? ""; }
        public int fontSize { get; set; } = 14;
        public TextAnchor alignment { get; set; } = TextAnchor.UpperLeft;
    }

    public class Image : MaskableGraphic
    {
        float fill = 1f;
        public Sprite sprite { get; set; }
        public float fillAmount { get => fill; set => fill = Mathf.Clamp01(value); }

        /// Sizes the rect to the sprite's pixel size (nothing without a sprite).
        public override void SetNativeSize()
        {
            if (sprite == null || rectTransform == null) return;
            rectTransform.sizeDelta = sprite.textureRect.size;
        }
    }

    public class RawImage : MaskableGraphic
    {
        public Texture texture { get; set; }
        /// The texture drawn: the set one, else the engine's plain white texture.
        public Texture mainTexture => texture != null ? texture : Texture2D.White;
    }

    public class Button : UIBehaviour
    {
        [Serializable]
        public class ButtonClickedEvent : UnityEvent { }

        public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();

        /// A copy starts with its own, empty click event (listeners added at run time are not copied).
        internal override void AfterClone() { onClick = new ButtonClickedEvent(); }
    }

    public class InputField : UIBehaviour
    {
        string value = "";
        public string text { get => value; set => this.value = value ?? ""; }
    }

    public class ScrollRect : UIBehaviour
    {
    }

    /// The mesh a Graphic is drawn with, as handed to mesh effects.
    public class VertexHelper
    {
        readonly List<UIVertex> verts = new List<UIVertex>();

        public int currentVertCount => verts.Count;
        public void PopulateUIVertex(ref UIVertex vertex, int i) { vertex = verts[i]; }
        public void SetUIVertex(UIVertex vertex, int i) { verts[i] = vertex; }
    }

    public abstract class BaseMeshEffect : UIBehaviour
    {
        public abstract void ModifyMesh(VertexHelper vh);
    }
}
