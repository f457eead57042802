// A stand-in for Falco Engine's scripting API: bodies as boxes and the ray test against them.
using System;

namespace FalcoEngine
{
    public class Rigidbody : Component
    {
        public bool isStatic;
        // The body's box around its object's position.
        public Vector3 size = new Vector3(1, 1, 1);
    }

    public struct RaycastHit
    {
        public bool hasHit;
        public Rigidbody rigidbody;
    }

    public static class Physics
    {
        // The nearest body of an active object whose box the segment from..to crosses; a body whose
        // box holds from is passed over.
        public static RaycastHit Raycast(Vector3 from, Vector3 to)
        {
            RaycastHit hit = new RaycastHit();
            float nearest = float.MaxValue;
            float[] start = { from.x, from.y, from.z };
            float[] step = { to.x - from.x, to.y - from.y, to.z - from.z };
            foreach (Rigidbody body in Engine.Active<Rigidbody>())
            {
                Vector3 p = body.transform.position;
                float[] centre = { p.x, p.y, p.z };
                float[] half = { body.size.x / 2, body.size.y / 2, body.size.z / 2 };
                float enter = 0, exit = 1;
                bool inside = true;
                for (int i = 0; i < 3; i++)
                {
                    float low = centre[i] - half[i], high = centre[i] + half[i];
                    inside &= start[i] >= low && start[i] <= high;
                    if (step[i] == 0)
                    {
                        if (start[i] < low || start[i] > high)
                        {
                            exit = -1; // parallel to this slab and outside it: a miss
                        }
                        continue;
                    }
                    float a = (low - start[i]) / step[i], b = (high - start[i]) / step[i];
                    enter = Math.Max(enter, Math.Min(a, b));
                    exit = Math.Min(exit, Math.Max(a, b));
                }
                if (!inside && enter <= exit && enter < nearest)
                {
                    nearest = enter;
                    hit.hasHit = true;
                    hit.rigidbody = body;
                }
            }
            return hit;
        }
    }
}
