// Stand-in for Unity's AI, UI and SceneManagement modules (see UnityEngine.cs).
namespace UnityEngine.AI
{
    // Walks straight to its destination: there is no navigation mesh.
    public class NavMeshAgent : Component
    {
        public float speed = 3.5f;
        Vector3 destination;
        public float remainingDistance => (destination - transform.position).magnitude;

        public void SetDestination(Vector3 target) => destination = target;

        void Update()
        {
            var way = destination - transform.position;
            float step = speed * Time.deltaTime;
            transform.position = way.magnitude <= step ? destination : transform.position + way.normalized * step;
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }

    public class Button : Component
    {
    }
}

namespace UnityEngine.SceneManagement
{
}
