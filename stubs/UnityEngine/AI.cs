// Stand-in for Unity's navigation agent (UnityEngine.AI): a component that can be switched off.
namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour { }
}
