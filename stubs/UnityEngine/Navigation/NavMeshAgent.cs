// Stand-in for Unity's NavMeshAgent (5.3 API, namespace UnityEngine): an agent on flat walkable
// ground at its own height. Setting destination or SetPath gives it a path; each frame after
// Update an enabled agent of an active object that has a path and is not stopped walks straight
// to the path's end at speed, faces its direction of travel and drops the path on arrival. Move
// shifts it by an offset kept on the ground. The agent is on the NavMesh while it is enabled and
// its object active; path calls on an agent that is not log Unity's error and do nothing, and a
// disabled or deactivated agent loses its path. No avoidance: radius, height, avoidancePriority
// and areaMask are plain data.
using System;
using System.Collections.Generic;
using UnityEngine.Headless;

namespace UnityEngine
{
    public class NavMeshAgent : Behaviour
    {
        sealed class Walk
        {
            public bool hasPath;
            public bool stopped;
            public bool hasDestination;
            public Vector3 destination;
        }

        const float ArrivalDistance = 1e-3f;

        // Runtime state lives in a readonly holder so Instantiate does not copy it (as in Unity).
        readonly Walk walk = new Walk();
        float m_Speed = 3.5f;
        float m_Radius = 0.5f;
        float m_Height = 2f;
        int m_AvoidancePriority = 50;
        int m_AreaMask = -1;

        static NavMeshAgent()
        {
            Engine.FrameHooks.Add(StepAll);
        }

        public NavMeshAgent()
        {
        }

        public float speed
        {
            get { return m_Speed; }
            set { m_Speed = value; }
        }

        public float radius
        {
            get { return m_Radius; }
            set { m_Radius = value; }
        }

        public float height
        {
            get { return m_Height; }
            set { m_Height = value; }
        }

        public int avoidancePriority
        {
            get { return m_AvoidancePriority; }
            set { m_AvoidancePriority = value; }
        }

        public int areaMask
        {
            get { return m_AreaMask; }
            set { m_AreaMask = value; }
        }

        public bool isOnNavMesh
        {
            get { return !destroyed && isActiveAndEnabled; }
        }

        /// <summary>Setting it starts a path to the point (on the ground at the agent's height).</summary>
        public Vector3 destination
        {
            get { return walk.hasDestination ? walk.destination : transform.position; }
            set
            {
                if (!Placed("SetDestination"))
                    return;
                Head(value);
            }
        }

        public bool CalculatePath(Vector3 targetPosition, NavMeshPath path)
        {
            if (path == null)
                throw new ArgumentNullException("path");
            if (!Placed("CalculatePath"))
                return false;
            Vector3 start = transform.position;
            path.cornerPoints = new[] { start, new Vector3(targetPosition.x, start.y, targetPosition.z) };
            return true;
        }

        public bool SetPath(NavMeshPath path)
        {
            if (path == null)
                throw new ArgumentNullException("path");
            if (!Placed("SetPath"))
                return false;
            if (path.cornerPoints.Length == 0)
            {
                walk.hasPath = false;
                return false;
            }
            Head(path.cornerPoints[path.cornerPoints.Length - 1]);
            return true;
        }

        public void ResetPath()
        {
            if (Placed("ResetPath"))
                walk.hasPath = false;
        }

        public void Stop()
        {
            if (Placed("Stop"))
                walk.stopped = true;
        }

        public void Resume()
        {
            if (Placed("Resume"))
                walk.stopped = false;
        }

        /// <summary>Moves the agent by the offset across the ground (its height stays).</summary>
        public void Move(Vector3 offset)
        {
            if (!Placed("Move"))
                return;
            transform.position += new Vector3(offset.x, 0f, offset.z);
        }

        bool Placed(string call)
        {
            if (isOnNavMesh)
                return true;
            Debug.LogError("\"" + call + "\" can only be called on an active agent that has been placed on a NavMesh.");
            return false;
        }

        void Head(Vector3 target)
        {
            walk.destination = new Vector3(target.x, transform.position.y, target.z);
            walk.hasDestination = true;
            walk.hasPath = true;
        }

        void Advance(float dt)
        {
            if (!isOnNavMesh)
            {
                walk.hasPath = false;
                walk.stopped = false;
                return;
            }
            if (!walk.hasPath || walk.stopped)
                return;
            Transform t = transform;
            Vector3 position = t.position;
            Vector3 toGoal = new Vector3(walk.destination.x - position.x, 0f, walk.destination.z - position.z);
            float remaining = toGoal.magnitude;
            if (remaining <= ArrivalDistance)
            {
                walk.hasPath = false;
                return;
            }
            float step = Math.Max(0f, m_Speed) * dt;
            if (step <= 0f)
                return;
            Vector3 heading = toGoal / remaining;
            if (step >= remaining)
            {
                t.position = new Vector3(walk.destination.x, position.y, walk.destination.z);
                walk.hasPath = false;
            }
            else
                t.position = position + heading * step;
            t.rotation = Quaternion.LookRotation(heading, Vector3.up);
        }

        static void StepAll()
        {
            List<NavMeshAgent> agents = new List<NavMeshAgent>();
            foreach (GameObject root in Engine.Roots())
                Collect(root, agents);
            float dt = Time.deltaTime;
            foreach (NavMeshAgent agent in agents)
                if (!agent.destroyed)
                    agent.Advance(dt);
        }

        static void Collect(GameObject go, List<NavMeshAgent> agents)
        {
            foreach (Component c in go.components)
            {
                NavMeshAgent agent = c as NavMeshAgent;
                if (agent != null && !agent.destroyed)
                    agents.Add(agent);
            }
            foreach (Transform child in go.transform)
                Collect(child.gameObject, agents);
        }
    }
}
