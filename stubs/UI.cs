// Stand-in for the engine's UI components (UnityEngine.UI) and for namespaces that the scripts name
// in using lines only (UnityEngine.Events, UnityEngine.Audio, the tween library DG.Tweening and the
// touch library Lean.Touch). UI is not drawn; the host reads the texts.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text { get; set; } = "";
    }

    public class Button : Behaviour
    {
        public bool interactable { get; set; } = true;
    }

    public class Toggle : Behaviour
    {
        public bool isOn { get; set; }
    }

    public class Image : Behaviour
    {
        public Sprite sprite { get; set; }
    }
}

// A namespace reaches another assembly only through a type in it.
namespace UnityEngine.Events { internal static class Named { } }
namespace UnityEngine.Audio { internal static class Named { } }
namespace DG.Tweening { internal static class Named { } }
namespace Lean.Touch { internal static class Named { } }
