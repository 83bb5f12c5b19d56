// Stand-in for the Unity engine (UnityEngine): colliders as spheres around their transforms, the
// character controller, the camera's ray, raycasts and the navigation agent. No physics is simulated.
namespace UnityEngine
{
    public class Collider : Component
    {
        public bool isTrigger;
        public float radius = 0.5f;
    }

    /// <summary>Always grounded; its velocity is how far it moved during the last frame.</summary>
    public class CharacterController : Collider
    {
        Vector3 last;
        bool measured;
        public bool isGrounded { get { return true; } }
        public Vector3 velocity { get; private set; }

        internal void Measure()
        {
            Vector3 now = transform.position;
            velocity = measured ? (now - last) / Engine.FrameTime : Vector3.zero;
            last = now;
            measured = true;
        }
    }

    public class Camera : Component
    {
        public static Camera main { get { return GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>(); } }

        /// <summary>Touches come at the centre of the screen, which looks along the camera's forward.</summary>
        public Ray ScreenPointToRay(Vector3 position) { return new Ray(transform.position, transform.forward); }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Transform transform { get { return collider.transform; } }
    }

    public static class Physics
    {
        /// <summary>The nearest collider of an active object that the ray meets within maxDistance; a
        /// collider that the ray starts inside is skipped.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default(RaycastHit);
            float nearest = maxDistance;
            foreach (var o in Engine.objects.ToArray())
            {
                var c = o.GetComponent<Collider>();
                if (c == null || !o.activeInHierarchy) continue;
                Vector3 toCentre = c.transform.position - ray.origin;
                float along = Vector3.Dot(toCentre, ray.direction);
                float miss = Vector3.Dot(toCentre, toCentre) - along * along;
                if (toCentre.magnitude <= c.radius || miss > c.radius * c.radius) continue;
                float distance = along - (float)System.Math.Sqrt(c.radius * c.radius - miss);
                if (distance < 0f || distance > nearest) continue;
                nearest = distance;
                hitInfo.collider = c;
            }
            return hitInfo.collider != null;
        }
    }

    /// <summary>Walks its object straight toward the destination at speed each frame.</summary>
    public class NavMeshAgent : Component
    {
        public float speed = 3.5f;
        Vector3? destination;

        public bool SetDestination(Vector3 target)
        {
            destination = target;
            return true;
        }

        internal void Move()
        {
            if (destination == null) return;
            Vector3 gap = destination.Value - transform.position;
            float step = speed * Time.deltaTime;
            transform.position = gap.magnitude <= step ? destination.Value : transform.position + gap.normalized * step;
        }
    }
}
