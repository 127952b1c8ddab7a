/*
 * Shows one application on a button and opens it when triggered. Eight overrides call the base
 * method named __n7d6209bf69cac27641d58d59, fetch an Application from controller.hy.applications
 * by one of several getters, and hand it to ShowApplication. ShowApplication caches the id, name
 * and bundle, writes the name into nameText and loads a Sprite from Resources at the bundle path
 * for the background. The seven overrides calling base.__nf21d3bcd02130c75e331866e pass the cached
 * id and bundle to Telretor.Platform.Media.OpenApplication. One of the first group must therefore
 * have run first, or both values are still null.
 */
using ControllerApplications.Structure;
using ControllerDataServer.Structure;
using ControllerMissions.Structure;
using UnityEngine;
using UnityEngine.Serialization;

namespace Telretor.Application.Misc{
    public class DisplayApplication:Telretor.Entities.Button{
        [Header("DisplayApplication references")]
        [FormerlySerializedAs("xs")]
        public Controller controller;

        [FormerlySerializedAs("xt")]
        public Node background;                                                       // Button background
        [FormerlySerializedAs("xu")]
        public Telretor.Entities.Text nameText;                                         // Application name text

        /// <summary>
        /// Set only by ShowApplication and read by the opening overrides; these strings stay null
        /// until an application has been shown.
        /// </summary>
        protected string applicationId;
        protected string applicationName;
        protected string applicationBundle;

        protected override void __n7d6209bf69cac27641d58d59(){
            base.__n7d6209bf69cac27641d58d59 ( );
            // Each of the next three overrides uses a different getter, while the last four share
            // __nd4cae9fcdc3c3570893b8cf3.
            ControllerApplications.Structure.Application application=controller.hy.applications.GetApplication ( );
            ShowApplication(application);
        }

        protected override void __nd790abec9ba6f116dc6c137a(){
            base.__n7d6209bf69cac27641d58d59 ( );
            ControllerApplications.Structure.Application application=controller.hy.applications.__n81025596161f6d9068117fc0 ( );
            ShowApplication(application);
        }

        protected override void __nb77d78971d74bb0ffc1c0bfb(){
            base.__n7d6209bf69cac27641d58d59 ( );
            ControllerApplications.Structure.Application application=controller.hy.applications.__n84d8ec440c1b279110179198 ( );
            ShowApplication(application);
        }

        protected override void __n248d9907a41d4c9b6a1b82d6(){
            base.__n7d6209bf69cac27641d58d59 ( );
            ControllerApplications.Structure.Application application=controller.hy.applications.__n9aa23a8fc3675f3fef95c906 ( );
            ShowApplication(application);
        }

        protected override void __nd2c8531397d580cde87594dd(){
            base.__n7d6209bf69cac27641d58d59 ( );
            ControllerApplications.Structure.Application application=controller.hy.applications.__nd4cae9fcdc3c3570893b8cf3 ( );
            ShowApplication(application);
        }

        protected override void __n96651afe6c491dec3fea6f4b(){
            base.__n7d6209bf69cac27641d58d59 ( );
            ControllerApplications.Structure.Application application=controller.hy.applications.__nd4cae9fcdc3c3570893b8cf3 ( );
            ShowApplication(application);
        }

        protected override void __n5129c1d0097600ac8d11c63a(){
            base.__n7d6209bf69cac27641d58d59 ( );
            ControllerApplications.Structure.Application application=controller.hy.applications.__nd4cae9fcdc3c3570893b8cf3 ( );
            ShowApplication(application);
        }

        protected override void __n818efc8fb18230be2cbe5ed8(){
            base.__n7d6209bf69cac27641d58d59 ( );
            ControllerApplications.Structure.Application application=controller.hy.applications.__nd4cae9fcdc3c3570893b8cf3 ( );
            ShowApplication(application);
        }

        /// <summary>
        /// A null application throws NullReferenceException at the first field read, before any
        /// cached value or display changes.
        /// </summary>
        protected virtual void ShowApplication(ControllerApplications.Structure.Application application){
            applicationId=application.id;
            applicationName=application.name;
            applicationBundle=application.bundle;
            // The name is passed as the only element of the array SetData receives.
            nameText.SetData(new string[]{applicationName});
            // Resources.Load treats the bundle string as a resource path, and the as cast yields
            // null when nothing there loads as a Sprite.
            Node_Misc.ChangeSprite(background,Resources.Load(applicationBundle,typeof(Sprite))as Sprite);
        }

        protected override void __nf21d3bcd02130c75e331866e(){
            base.__nf21d3bcd02130c75e331866e ( );
            // Opens whatever ShowApplication cached last, so showing another application later
            // changes what every one of these overrides opens.
            Telretor.Platform.Media.OpenApplication(applicationId,applicationBundle);
        }

        protected override void __n0da8c023720cb4bcd7adc8c5(){
            base.__nf21d3bcd02130c75e331866e ( );
            Telretor.Platform.Media.OpenApplication(applicationId,applicationBundle);
        }

        protected override void __n9ac8976fab1d310ebf40ebf7(){
            base.__nf21d3bcd02130c75e331866e ( );
            Telretor.Platform.Media.OpenApplication(applicationId,applicationBundle);
        }

        protected override void __n219c5c8061e96ba24d0cb5a8(){
            base.__nf21d3bcd02130c75e331866e ( );
            Telretor.Platform.Media.OpenApplication(applicationId,applicationBundle);
        }

        protected override void __n68ae3f32f9524cdb8a67f154(){
            base.__nf21d3bcd02130c75e331866e ( );
            Telretor.Platform.Media.OpenApplication(applicationId,applicationBundle);
        }

        protected override void __n5a4ea99f34c62484e18be9b0(){
            base.__nf21d3bcd02130c75e331866e ( );
            Telretor.Platform.Media.OpenApplication(applicationId,applicationBundle);
        }

        protected override void __n27233345fbcf325137205fd7(){
            base.__nf21d3bcd02130c75e331866e ( );
            Telretor.Platform.Media.OpenApplication(applicationId,applicationBundle);
        }

        /// <summary>
        /// When destroying the object
        /// </summary>
        protected override void OnDestroy(){
            base.OnDestroy ( );
        }

        /// <summary>
        /// Both hooks run the base OnDestroy, the same step the OnDestroy override above forwards
        /// to.
        /// </summary>
        protected override void __nf55045727d78b06524853b73(){
            base.OnDestroy ( );
        }

        protected override void __nd79d9b6b8cd2ec4518bb01ba(){
            base.OnDestroy ( );
        }
    }
}
