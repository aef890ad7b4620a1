// Stand-in for the patrol package (Worq): the component that moves a vehicle along its route.
namespace Worq
{
    public class AWSPatrol : UnityEngine.MonoBehaviour { }
}
