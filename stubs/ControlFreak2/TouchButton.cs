// Stand-in for the touch controls package (ControlFreak2): a touch button that can be blocked.
namespace ControlFreak2
{
    public class TouchButton : UnityEngine.MonoBehaviour
    {
        public bool cantBeControlledDirectly;
    }
}
