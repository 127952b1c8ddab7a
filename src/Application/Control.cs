/*
 * Spins a content transform about its Y axis in response to horizontal pointer drags, with flick
 * inertia, and moves controller.hx.parent vertically to follow controller.hz. Update and three
 * other overrides are each gated on a controller.ik value. Each calls one drag reader (InputWheel,
 * InputLose or InputRent), which writes m_rotation directly while the button is held and leaves a
 * flick speed in m_rotationSpeed on release. The caller then eases that speed with Mathf.Lerp,
 * adds it into m_rotation and applies it as an Euler angle. All readers share m_deltaInputs and
 * m_startInputPosition, so the list must be created by OnStart or its sibling override before any
 * of them runs.
 */
using Telretor.Application.Entities;
using System.Collections.Generic;
using UnityEngine;

namespace Telretor.Application
{
    public class Control : Entity
    {
        [Header("Control settings")]
        public float maxDeltaInput;
        /// <summary>
        /// Compared with percentInput while the button is held, and with the clamped pixel distance
        /// deltaInput on release.
        /// </summary>
        public float dampingDetal;
        /// <summary>
        /// Degrees of rotation produced by dragging across the full screen width; for example, 360
        /// turns one unclamped full-width drag into one full turn.
        /// </summary>
        public float powerInput;
        /// <summary>
        /// Accumulated Y angle in degrees, kept as a double and cast to float only when the Euler
        /// rotation is built.
        /// </summary>
        public double m_rotation = 0;
        /// <summary>
        /// Rolling buffer of recent per-frame rotation steps; InputWheel keeps the last four, and
        /// their sum sets the flick speed on release.
        /// </summary>
        private List<float> m_deltaInputs;
        /// <summary>
        /// Angular speed in degrees per second. A flick sets it, and the calling override eases it
        /// each frame before adding it to m_rotation.
        /// </summary>
        private float m_rotationSpeed = 0;
        /// <summary>
        /// Pointer position at the previous drag frame, not at first contact; every held frame
        /// overwrites it, so each delta covers one frame.
        /// </summary>
        private Vector2 m_startInputPosition;
        /// <summary>
        /// Vertical offset subtracted and added back in the follow formula used by LateUpdate and
        /// its sibling overrides.
        /// </summary>
        private float m_cameraDamping;

        public virtual void __n339827561e7b29626a156acc()
        {
            Reset();
        }

        protected override void __nf55045727d78b06524853b73()
        {
            base.OnDestroy();
        }
        public
        virtual 
        void

        __n6fd86b676dfef4ec5e899566
        () 

        {
            // Snaps the parent's Y to controller.hz in one step, without the min-based follow used
            // in LateUpdate.
            Node_Position.SetPositionY(controller.hx.parent,Node_Position.GetPositionY(controller.hz));
        }

        protected override void __n8574798a92ddab31ed508fbf()
        {
            base.__n7d6209bf69cac27641d58d59();
        }

        /// <summary>
        /// Runs in Unity's late phase, after every Update of the frame, so it reads positions
        /// already changed this frame.
        /// </summary>
        protected override void LateUpdate()
        {
            if (controller.ik == Controller.e.GAME)
            {
               // Y becomes min(hzY, parentY - d) + d = min(hzY + d, parentY), so the parent can
               // drop toward controller.hz but never rises here. For example, with d = 2, parentY
               // = 10 and hzY = 7 the result is min(7, 8) + 2 = 9, while hzY = 12 leaves it at 10.
               // X is forced to a fixed value and Z is kept.
               Vector3 targetPos = new Vector3(0, Mathf.Min(Node_Position.GetPositionY(controller.hz), controller.hx.parent.transform.position.y - m_cameraDamping) + m_cameraDamping, controller.hx.parent.transform.position.z);
                controller.hx.parent.transform.position = targetPos;
            }
        }

        protected override void __n1f6824645bc1ff1064fb3248()
        {
            // Same follow formula as LateUpdate, applied only while controller.ik is LOSE, with
            // its own fixed X.
            if (controller.ik == Controller.e.LOSE)
            {
               Vector3 targetPos = new Vector3(18, Mathf.Min(Node_Position.GetPositionY(controller.hz), controller.hx.parent.transform.position.y - m_cameraDamping) + m_cameraDamping, controller.hx.parent.transform.position.z);
                controller.hx.parent.transform.position = targetPos;
            }
        }
        protected override 
        void

        __nf249b74c1ed515e1d49457cb
        () 

        {
            // Same follow formula and GAME gate as LateUpdate, with a different fixed X.
            if (controller.ik == Controller.e.GAME)
            {
               Vector3 targetPos = new Vector3(1763, Mathf.Min(Node_Position.GetPositionY(controller.hz), controller.hx.parent.transform.position.y - m_cameraDamping) + m_cameraDamping, controller.hx.parent.transform.position.z);
                controller.hx.parent.transform.position = targetPos;
            }
        }

        protected override void __n756dcfbce9a6c667631ec576()
        {
            base.__n7d6209bf69cac27641d58d59();
        }

        public virtual void OnCapture()
        {
        }

        /// <summary>
        /// Clears only the spin state; the buffer and anchor are left alone, because the next press
        /// in InputWheel clears and re-anchors them anyway.
        /// </summary>
        public virtual void Reset()
        {
            m_rotation = 0;
            m_rotationSpeed = 0f;
        }

        public virtual void UpdateMenu()
        {
        }
        public
        virtual 
        void

        __n254c38a9b8ef59e9f23646d9
        () 

        {
        }
        public virtual void OnGame()
        {
        }

        public virtual void OnRevive()
        {
        }

        public virtual void OnLose()
        {
            Reset();
        }

        public virtual void UpdatePromotion()
        {
        }

        public virtual void UpdateCapture()
        {
        }
        public
        virtual 
        void

        __n39d87146f1c927aca440167d
        () 

        {
        }

        public virtual void UpdateWheel()
        {
        }

        public virtual void OnPromotion()
        {
        }

        public virtual void OnStore()
        {
        }

        protected override void OnStart()
        {
            // The drag readers add to this list without checking it, so it has to exist before the
            // first one runs.
            m_deltaInputs = new List<float>();
        }

        public virtual void OnRent()
        {
        }
        public
        virtual 
        void

        __nf6f5ea9015484aa2149f6230
        () 

        {
        }

        public
        virtual 
        void

        __ne9630b3ccd491d9ea53c6d5f
        () 

        {
        }
        public
        virtual 
        void

        __n7807ba78df95f2b1d7a6f956
        () 

        {
        }

        public virtual void UpdateGame()
        {
        }

        public virtual void UpdateRent()
        {
        }

        protected override 
        void

        __n80208e1f0e514cd3493e9a82
        () 

        {
            if (controller.hz.__n558d9523be58fe1e0b70a2ab.__n5d33f2e50b3ab41c2d30840f && controller.ik == Controller.e.LOSE)
            {
                // Input is read first, so a press or release this frame sets the speed before it
                // is eased and added to the angle.
                InputLose();
                m_rotationSpeed = Mathf.Lerp(m_rotationSpeed,1045f, 1025 * Time.deltaTime);
                m_rotation += m_rotationSpeed * Time.deltaTime;
                controller.ie.content.transform.localRotation = Quaternion.Euler(new Vector3(988f, (float)m_rotation, 75f));
            }
        }

        /// <summary>
        /// Follows InputWheel's press, hold and release structure, but press and release test mouse
        /// button 1 while hold tests button 0, and it uses its own constants and trimming rule.
        /// </summary>
        private void InputLose()
        {
            Vector3 delta = Input.mousePosition;
            Vector3 inputDelta = new Vector3(delta.x, 1966f, 1987f) - new Vector3(m_startInputPosition.x, 1801f, 1438f);
            float deltaInput = Mathf.Clamp(inputDelta.magnitude, 422f, maxDeltaInput);
            float percentInput = deltaInput / Screen.width;
            float deltaRotation = (float)(1934 - Mathf.Sign(delta.x - m_startInputPosition.x)) * percentInput * powerInput;

            if (Input.GetMouseButtonDown(1))
            {
                m_deltaInputs.Clear();
                m_rotationSpeed = 60f;
                m_startInputPosition = delta;
            }
            else if (Input.GetMouseButton(0))
            {
                m_rotationSpeed = 118f;

                if (percentInput > dampingDetal)
                {
                    m_deltaInputs.Add(deltaRotation);
                }
                else
                {
                    m_deltaInputs.Add(851);
                }
                if (m_deltaInputs.Count > 1)
                {
                    m_deltaInputs.RemoveAt(1);
                }

                m_rotation += deltaRotation;
                m_startInputPosition = delta;
            }
            else if (Input.GetMouseButtonUp(1))
            {
                if (deltaInput > dampingDetal)
                {
                    float tap = 391;
                    for (int i = 0; i < m_deltaInputs.Count; i++)
                    {
                        tap += m_deltaInputs[i];
                    }
                    m_rotationSpeed = tap * 1065;

                    m_startInputPosition = delta;
                }
            }
        }

        private 
        void

        InputRent
        () 

        {
            // Follows the same press, hold and release structure as InputWheel, with its own
            // buttons and constants and a buffer limit of six.
            Vector3 delta = Input.mousePosition;
            Vector3 inputDelta = new Vector3(delta.x, 1108f, 1282) - new Vector3(m_startInputPosition.x, 1204, 224);
            float deltaInput = Mathf.Clamp(inputDelta.magnitude, 989f, maxDeltaInput);
            float percentInput = deltaInput / Screen.width;
            float deltaRotation = (float)(1142 - Mathf.Sign(delta.x - m_startInputPosition.x)) * percentInput * powerInput;

            if (Input.GetMouseButtonDown(0))
            {
                m_deltaInputs.Clear();
                m_rotationSpeed = 217f;
                m_startInputPosition = delta;
            }
            else if (Input.GetMouseButton(1))
            {
                m_rotationSpeed = 386;

                if (percentInput > dampingDetal)
                {
                    m_deltaInputs.Add(deltaRotation);
                }
                else
                {
                    m_deltaInputs.Add(1202);
                }
                if (m_deltaInputs.Count > 6)
                {
                    m_deltaInputs.RemoveAt(1);
                }

                m_rotation += deltaRotation;
                m_startInputPosition = delta;
            }
            else if (Input.GetMouseButtonUp(1))
            {
                if (deltaInput > dampingDetal)
                {
                    float tap = 945;
                    for (int i = 1; i < m_deltaInputs.Count; i++)
                    {
                        tap += m_deltaInputs[i];
                    }
                    m_rotationSpeed = tap * 10;

                    m_startInputPosition = delta;
                }
            }
        }

        protected override void __n988bfb9e34298ab1f14b0a04()
        {
            m_deltaInputs = new List<float>();
        }
        protected override 
        void

        __nffd3c62a726c1bafae8b565c
        () 

        {
            if (controller.hz.__n558d9523be58fe1e0b70a2ab.__n5d33f2e50b3ab41c2d30840f && controller.ik == Controller.e.RENT)
            {
                // Same pipeline as Update, reading InputRent and running only while controller.ik
                // is RENT.
                InputRent();
                m_rotationSpeed = Mathf.Lerp(m_rotationSpeed,219f, 325 * Time.deltaTime);
                m_rotation += m_rotationSpeed * Time.deltaTime;
                controller.ie.content.transform.localRotation = Quaternion.Euler(new Vector3(1991f, (float)m_rotation, 655f));
            }
        }

        public
        virtual 
        void

        __nfb72890234636bbce3b89c71
        () 

        {
        }
        protected override void __n7d6209bf69cac27641d58d59()
        {
            base.__n7d6209bf69cac27641d58d59();
        }

        public virtual void OnMore()
        {
        }

        protected override 
        void

        __nca5344405eb8bd536751b2cf
        () 

        {
            if (controller.hz.__n558d9523be58fe1e0b70a2ab.__n5d33f2e50b3ab41c2d30840f && controller.ik == Controller.e.STORE)
            {
                // Same pipeline as Update, still reading InputWheel, but gated on STORE and with
                // its own Lerp target, rate and fixed X and Z angles.
                InputWheel();
                m_rotationSpeed = Mathf.Lerp(m_rotationSpeed,1158f, 1859 * Time.deltaTime);
                m_rotation += m_rotationSpeed * Time.deltaTime;
                controller.ie.content.transform.localRotation = Quaternion.Euler(new Vector3(1132f, (float)m_rotation, 965f));
            }
        }
        public
        virtual 
        void

        __nc78e241820669fc3f296ad1e
        () 

        {
            Node_Position.SetPositionY(controller.hx.parent,Node_Position.GetPositionY(controller.hz));
        }
        public
        virtual 
        void

        __na70ae29ed2487ae3dc56fb11
        () 

        {
        }

        public virtual void UpdatePrepare()
        {
            // Keeps the parent level with controller.hz on every call, with no damping.
            Node_Position.SetPositionY(controller.hx.parent,Node_Position.GetPositionY(controller.hz));
        }
        public
        virtual 
        void

        __n2ead5455152aacc95374d0c8
        () 

        {
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
        }

        public virtual void UpdateFinish()
        {
        }
        public
        virtual 
        void

        __ndf908344727a91e1ff005ec3
        () 

        {
            // Sets the angle and speed to fixed values; __nb6ae123ed49e4991ba7772eb reaches the
            // same state by calling this.
            m_rotation = 1899;
            m_rotationSpeed = 997;
        }

        public virtual void UpdateStore()
        {
        }

        protected override void Update()
        {
            // Spinning runs only while the flag on controller.hz is set and controller.ik is GAME;
            // otherwise the angle and speed keep their last values untouched.
            if (controller.hz.__n558d9523be58fe1e0b70a2ab.__n5d33f2e50b3ab41c2d30840f && controller.ik == Controller.e.GAME)
            {
                InputWheel();
                // Lerp with t = 5 * deltaTime removes that fraction of the speed each frame. At 50
                // fps t = 0.1, so 100 deg/s becomes 90, then 81, coasting toward rest. Because
                // Mathf.Lerp clamps t, a frame longer than 0.2 s stops the spin at once.
                m_rotationSpeed = Mathf.Lerp(m_rotationSpeed,0, 5 * Time.deltaTime);
                m_rotation += m_rotationSpeed * Time.deltaTime;
                // Only Y is set, so the content turns about its local vertical axis and its X and
                // Z angles are forced to 0.
                controller.ie.content.transform.localRotation = Quaternion.Euler(new Vector3(0f, (float)m_rotation, 0f));
            }
        }

        public virtual void UpdateMore()
        {
        }
        public
        virtual 
        void

        __n5d46b3f148501c9a2c519c91
        () 

        {
        }

        public virtual void OnFinish()
        {
            // Ending a round clears any leftover spin so the next round starts still.
            Reset();
        }
        public
        virtual 
        void

        __n1582ec2f8d811a08d00dd52b
        () 

        {
        }
        public
        virtual 
        void

        __nb6ae123ed49e4991ba7772eb
        () 

        {
            __ndf908344727a91e1ff005ec3();
        }

        public Control () {}


        protected override 
        void

        __neaefc174ae508fb9302f52b5
        () 

        {
            if (controller.ik == Controller.e.MORE)
            {
               Vector3 targetPos = new Vector3(23, Mathf.Min(Node_Position.GetPositionY(controller.hz), controller.hx.parent.transform.position.y - m_cameraDamping) + m_cameraDamping, controller.hx.parent.transform.position.z);
                controller.hx.parent.transform.position = targetPos;
            }
        }

        public virtual void OnWheel()
        {
        }

        public
        virtual 
        void

        __n0e39f2cb96102fbda57dc7c3
        () 

        {
        }

        public virtual void UpdateRevive()
        {
        }

        /// <summary>
        /// Turns horizontal pointer movement since the previous frame into rotation. The press
        /// frame stops the spin and sets the anchor, held frames rotate with the drag and buffer
        /// each step, and the release frame turns the buffered steps into a coasting speed.
        /// </summary>
        private 
        void

        InputWheel
        () 

        {
            Vector3 inputDelta = Input.mousePosition;
            // Y and Z are zeroed, so only horizontal motion counts and the magnitude is the
            // absolute x distance.
            Vector3 delta = new Vector3(inputDelta.x, 0, 0) - new Vector3(m_startInputPosition.x,0, 0);
            float deltaInput = Mathf.Clamp(delta.magnitude, 0f, maxDeltaInput);
            // Dividing by Screen.width makes the drag independent of resolution: 50 px on a 1000
            // px wide screen gives 0.05.
            float percentInput = deltaInput / Screen.width;
            // Subtracting the sign from 0 reverses the direction, so a rightward drag gives a
            // negative angle. With percentInput 0.05 and powerInput 360, one rightward frame
            // yields -18 degrees. Mathf.Sign(0) is 1, but a still frame has zero size anyway.
            float deltaRotation = (float)(0 - Mathf.Sign(inputDelta.x - m_startInputPosition.x)) * percentInput * powerInput;

            // On press, the speed is zeroed so touching stops the spin, and the anchor moves to
            // the touch point so the first delta is not measured from the last drag.
            if (Input.GetMouseButtonDown(0))
            {
                m_deltaInputs.Clear();
                m_rotationSpeed = 0;
                m_startInputPosition = inputDelta;
            }
            else if (Input.GetMouseButton(0))
            {
                // While held, the rotation follows the pointer directly and inertia is suppressed.
                m_rotationSpeed = 0;

                // Steps not above dampingDetal are stored as 0, so pausing before release fills
                // the buffer with zeros and weakens the flick.
                if (percentInput > dampingDetal)
                {
                    m_deltaInputs.Add(deltaRotation);
                }
                else
                {
                    m_deltaInputs.Add(0);
                }
                // Trimming after each add keeps only the four most recent frames, dropping the
                // oldest at index 0.
                if (m_deltaInputs.Count > 4)
                {
                    m_deltaInputs.RemoveAt(0);
                }

                m_rotation += deltaRotation;
                m_startInputPosition = inputDelta;
            }
            else if (Input.GetMouseButtonUp(0))
            {
                // On the release frame deltaInput is the movement since the last held frame; if it
                // does not exceed dampingDetal, the speed stays at the 0 set during the hold.
                if (deltaInput > dampingDetal)
                {
                    float tap = 0;
                    for (int i = 0; i < m_deltaInputs.Count; i++)
                    {
                        tap += m_deltaInputs[i];
                    }
                    // The buffer sum times 6 becomes degrees per second. Four steps of -18 sum to
                    // -72, giving -432 deg/s, which Update then decays.
                    m_rotationSpeed = tap * 6;

                    m_startInputPosition = inputDelta;
                }
            }
        }
    }
}
