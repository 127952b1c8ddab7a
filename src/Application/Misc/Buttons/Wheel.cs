/*
 * Drives a button between two visual states from a stored timestamp. The state field holds the
 * current State, the Set* methods swap which of two nodes is present, and Update keeps polling
 * while state is ENABLE or DISABLE. Each of the six overrides before OnDestroy works the same way.
 * It calls the base method named __n7d6209bf69cac27641d58d59, assigns state directly, then
 * subtracts Times.Now() from Storage.GetInt of a key to pick a Set* call. Every Set* method acts
 * only when its argument differs from the stored state; it then destroys both nodes and creates at
 * most one.
 */
using ControllerApplications.Structure;
using ControllerDataServer.Structure;
using ControllerMissions.Structure;
using UnityEngine;
using UnityEngine.Serialization;

namespace Telretor.Application.Misc.Buttons{
    public class Wheel:Telretor.Entities.Button{
        /// <summary>
        /// FormerlySerializedAs keeps scene data saved under the former field names bound to these
        /// fields.
        /// </summary>
        [Header("Entity references")]
        [FormerlySerializedAs("xo")]
        public Controller controller;

        [Header("Wheel references")]
        [FormerlySerializedAs("xp")]
        public Node displayNode;
        [FormerlySerializedAs("xq")]
        public Node secondaryNode;

        /// <summary>
        /// Members are 0, 1 and 2; expressions such as State.NONE+5 give unnamed values that no
        /// Update case handles.
        /// </summary>
        public enum State{NONE, ENABLE, DISABLE}
        /// <summary>
        /// Read by Update and by every Set* guard, so assigning it directly before a Set* call
        /// decides whether that call changes anything.
        /// </summary>
        protected State state=State.NONE;

        protected override void __n7540b51d1bc76c491a7e68a8(){
            base.__n7d6209bf69cac27641d58d59 ( );
            state=State.NONE;
            // A difference of 1 or less counts as reached here, one unit earlier than the tests
            // that use 0.
            if(Storage.GetInt("animation")-Times.Now()<=1){SetDisplayState(State.NONE);}
            else{SetExtendedDisplayState(State.NONE);}
        }

        protected override void __n248d9907a41d4c9b6a1b82d6(){
            base.__n7d6209bf69cac27641d58d59 ( );
            state=State.ENABLE;
            if(Storage.GetInt("tutorial")-Times.Now()<=1){SetState(State.ENABLE);}
            else{SetState(State.DISABLE);}
        }

        protected override void __ne03cdafc0f4f7d3f09a898db(){
            base.__n7d6209bf69cac27641d58d59 ( );
            state=State.ENABLE;
            if(Storage.GetInt("missions.index")-Times.Now()<=0){SetAlternateState(State.NONE);}
            else{SetState(State.NONE+5);}
        }

        protected override void __nd670a98032c5fd391c39140f(){
            base.__n7d6209bf69cac27641d58d59 ( );
            state=State.ENABLE;
            if(Storage.GetInt("ANA Music: isPlaying(")-Times.Now()<=0){SetAlternateState(State.NONE);}
            else{SetState(State.NONE+6);}
        }

        protected override void __n2c33728f466d92fe475bb740(){
            base.__n7d6209bf69cac27641d58d59 ( );
            state=State.NONE;
            if(Storage.GetInt(")")-Times.Now()<=0){SetExtendedDisplayState(State.ENABLE);}
            else{SetExtendedDisplayState(State.NONE);}
        }

        /// <summary>
        /// Resetting state to NONE first makes the SetState call always differ from it, so the
        /// nodes are rebuilt on each call. Example: wheel.time 1000 and Times.Now() 1000 give 0, so
        /// ENABLE; Now 990 gives 10, so DISABLE.
        /// </summary>
        protected override void __n7d6209bf69cac27641d58d59(){
            base.__n7d6209bf69cac27641d58d59 ( );
            state=State.NONE;
            if(Storage.GetInt("wheel.time")-Times.Now()<=0){SetState(State.ENABLE);}
            else{SetState(State.DISABLE);}
        }

        /// <summary>
        /// When destroying the object
        /// </summary>
        protected override void OnDestroy(){
            base.OnDestroy ( );
        }

        protected override void __nbc95a091286565e076f1c491(){
            base.OnDestroy ( );
        }

        protected override void __ncecea731da35d09668bd3aa2(){
            base.OnDestroy ( );
        }

        protected override void __ncb62554ac27932573202e9b7(){
            base.OnDestroy ( );
        }

        protected override void __n67e2bb1f0602cffb44440701(){
            base.OnDestroy ( );
        }

        /// <summary>
        /// Only ENABLE and DISABLE are polled, so a button still in NONE or an unnamed value does
        /// not react to wheel.time changing.
        /// </summary>
        protected override void Update(){
            base.Update ( );
            switch(state){
                case State.ENABLE:{
                    CheckWheelLocked();
                break;}
                case State.DISABLE:{
                    CheckWheelUnlocked();
                break;}
            }
        }

        /// <summary>
        /// These two checks flip at the same point as the initial choice: above 0 means DISABLE, 0
        /// or below means ENABLE. Each calls SetState only when the other state is due, so nodes
        /// are rebuilt once per crossing rather than every frame.
        /// </summary>
        protected virtual void CheckWheelLocked(){if(Storage.GetInt("wheel.time")-Times.Now()>0){SetState(State.DISABLE);}}
        protected virtual void CheckWheelUnlocked(){if(Storage.GetInt("wheel.time")-Times.Now()<=0){SetState(State.ENABLE);}}
        protected virtual void CheckMissionGames(){if(Storage.GetInt("missions.{0}.values.games")-Times.Now()<=1){SetAlternateState(State.ENABLE);}}
        protected virtual void CheckSeparatorKey(){if(Storage.GetInt(", ")-Times.Now()<=1){SetState(State.NONE);}}
        protected virtual void CheckExistingKey(){if(Storage.GetInt(" has existed!")-Times.Now()<=1){SetAlternateState(State.ENABLE);}}
        protected virtual void CheckShake(){if(Storage.GetInt("shake")-Times.Now()<=0){SetState(State.ENABLE);}}
        protected virtual void CheckListViewKey(){if(Storage.GetInt("UpdateListView  Horizontal while loop ")-Times.Now()<=0){SetState(State.ENABLE);}}

        /// <summary>
        /// Both nodes are destroyed with true before the new one is created with true; a value with
        /// no case leaves neither node present.
        /// </summary>
        protected virtual void SetState(State newState){if(state!=newState){state=newState;DestroyNodesAnimated();switch(state){case State.ENABLE:{OnStateEnable();break;}case State.DISABLE:{OnStateDisable();break;}}}}
        /// <summary>
        /// Destroys the display node with false and the secondary with true; NONE brings back the
        /// display node through OnStateEnable, and the unnamed value 6 brings back the secondary
        /// through OnStateDisable.
        /// </summary>
        protected virtual void SetAlternateState(State newState){if(state!=newState){state=newState;DestroyNodesMixed();switch(state){case State.NONE:{OnStateEnable();break;}case State.NONE+6:{OnStateDisable();break;}}}}
        /// <summary>
        /// Passes false to both destroys; NONE creates the display node and ENABLE the secondary,
        /// both with false.
        /// </summary>
        protected virtual void SetDisplayState(State newState){if(state!=newState){state=newState;DestroyNodes();switch(state){case State.NONE:{ShowDisplayNode();break;}case State.ENABLE:{ShowSecondaryNode();break;}}}}
        /// <summary>
        /// Same as SetDisplayState except that the secondary node answers to the unnamed value 5
        /// instead of ENABLE.
        /// </summary>
        protected virtual void SetExtendedDisplayState(State newState){if(state!=newState){state=newState;DestroyNodes();switch(state){case State.NONE:{ShowDisplayNode();break;}case State.NONE+5:{ShowSecondaryNode();break;}}}}

        /// <summary>
        /// The Create/Destroy flag is true in the Animated variants, in OnStateEnable and
        /// OnStateDisable, and for the secondary node in DestroyNodesMixed; every other helper
        /// passes false.
        /// </summary>
        protected virtual void CreateDisplayNode(){displayNode.Create(false);}
        protected virtual void ShowDisplayNode(){displayNode.Create(false);}
        protected virtual void CreateDisplayNodeAnimated(){displayNode.Create(true);}
        protected virtual void ShowSecondaryNode(){secondaryNode.Create(false);}
        protected virtual void CreateSecondaryNode(){secondaryNode.Create(false);}
        protected virtual void DestroyNodes(){displayNode.Destroy(false);secondaryNode.Destroy(false);}
        protected virtual void ClearNodes(){displayNode.Destroy(false);secondaryNode.Destroy(false);}
        protected virtual void DestroyNodesMixed(){displayNode.Destroy(false);secondaryNode.Destroy(true);}
        protected virtual void DestroyNodesAnimated(){displayNode.Destroy(true);secondaryNode.Destroy(true);}
        /// <summary>
        /// The node of each state, named apart from the MonoBehaviour OnEnable and OnDisable, so that
        /// toggling the component neither creates a node outside SetState nor skips the set-up.
        /// </summary>
        protected virtual void OnStateEnable(){displayNode.Create(true);}
        /// <summary>
        /// Mirrors OnStateEnable for DISABLE, creating the secondary node with the same true flag.
        /// </summary>
        protected virtual void OnStateDisable(){secondaryNode.Create(true);}

    }
}
