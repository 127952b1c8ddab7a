/*
 * Recolours two particle systems so their start colours follow the hue of a node colour that
 * `Node_Color.GetColor` returns for `controller.ia`. Every overridden hook has the same body and
 * computes the tint fresh on each call. The range of `si` has its two end colours rebuilt as a
 * two-colour gradient, and `sj` gets one constant colour. No state is kept between calls, so the
 * hooks can run in any order and as often as needed. A changed hue stays on the particle systems,
 * though, until the next hook overwrites it.
 */
using System.Linq.Expressions;
using UnityEngine;

namespace Telretor.Application.Entities
{
	/// <inheritdoc />
	public class PlateDecoration4 : Element
	{
        /// <summary>
        /// Particle system whose start colour is treated as a min/max range, so both its ends are
        /// re-hued. It must be assigned before any hook runs, or reading `si.main` throws a
        /// NullReferenceException.
        /// </summary>
        public ParticleSystem si;

        /// <summary>
        /// Particle system whose start colour is read and written as one constant colour. Like
        /// `si`, it must be assigned before any hook runs.
        /// </summary>
        public ParticleSystem sj;

        /// <summary>
        /// Each hook repeats the same steps. It reads the node colour, keeps only its hue, and puts
        /// that hue on the configured start colours of both systems. Saturation and lightness stay
        /// as the particle systems were authored.
        /// </summary>
        protected override void __n8b5c01d88f76311e4eed8b1e()
        {
            // `MainModule` is a struct, but Unity's module structs act on the live particle
            // system. Setting `startColor` on this local copy therefore changes `si` itself
            // without writing the module back.
            ParticleSystem.MainModule main = si.main;
            ColorHSL minColor;
            ColorHSL maxColor;
            // The tint is read once per call and only its hue is used below. The same value is
            // applied to both systems in one pass, so they cannot end up with different hues.
            ColorHSL tint = ColorHSL.FromColor(Node_Color.GetColor(controller.ia)); 
            // Both ends are taken from the gradient's current min and max colours. They are
            // re-hued separately, so any difference in their saturation or lightness survives.
            minColor = ColorHSL.FromColor(main.startColor.colorMin);
            maxColor = ColorHSL.FromColor(main.startColor.colorMax);
            minColor.h = tint.h;
            maxColor.h = tint.h;
            // The two-colour `MinMaxGradient` constructor sets the start colour to two-colour
            // mode, whatever mode `si` was authored in.
            main.startColor = new ParticleSystem.MinMaxGradient(ColorHSL.ToColor(minColor), ColorHSL.ToColor(maxColor));
            // The same local is reused for the second system. From here on, writes go to `sj`, and
            // `si` is already finished.
            main = sj.main;
            // Only the single `color` of `sj` is read. This system is never given a range by this
            // code.
            ColorHSL secondaryColor = ColorHSL.FromColor(main.startColor.color);
            secondaryColor.h = tint.h;
            // Assigning a plain `Color` converts to a constant-colour `MinMaxGradient`, which
            // leaves `sj` in single-colour mode.
            main.startColor = ColorHSL.ToColor(secondaryColor);
        }

        /// <summary>
        /// Same body as the first hook. Any change to the tinting must be made in every one of
        /// these hooks to keep them in step.
        /// </summary>
        protected override void __nb1d3e727f0d32b09c067e124()
        {
            ParticleSystem.MainModule main = si.main;
            ColorHSL minColor;
            ColorHSL maxColor;
            ColorHSL tint = ColorHSL.FromColor(Node_Color.GetColor(controller.ia)); 
            minColor = ColorHSL.FromColor(main.startColor.colorMin);
            maxColor = ColorHSL.FromColor(main.startColor.colorMax);
            minColor.h = tint.h;
            maxColor.h = tint.h;
            main.startColor = new ParticleSystem.MinMaxGradient(ColorHSL.ToColor(minColor), ColorHSL.ToColor(maxColor));
            main = sj.main;
            ColorHSL secondaryColor = ColorHSL.FromColor(main.startColor.color);
            secondaryColor.h = tint.h;
            main.startColor = ColorHSL.ToColor(secondaryColor);
        }

        /// <summary>
        /// Same tinting as above. The hue is replaced rather than offset, so calling this again
        /// with an unchanged node colour sets the same hue again instead of drifting further.
        /// </summary>
        protected override void __n1cab7d565baff169fb8aff84()
        {
            ParticleSystem.MainModule main = si.main;
            ColorHSL minColor;
            ColorHSL maxColor;
            ColorHSL tint = ColorHSL.FromColor(Node_Color.GetColor(controller.ia)); 
            minColor = ColorHSL.FromColor(main.startColor.colorMin);
            maxColor = ColorHSL.FromColor(main.startColor.colorMax);
            minColor.h = tint.h;
            maxColor.h = tint.h;
            main.startColor = new ParticleSystem.MinMaxGradient(ColorHSL.ToColor(minColor), ColorHSL.ToColor(maxColor));
            main = sj.main;
            ColorHSL secondaryColor = ColorHSL.FromColor(main.startColor.color);
            secondaryColor.h = tint.h;
            main.startColor = ColorHSL.ToColor(secondaryColor);
        }

        /// <summary>
        /// Parameterless constructor. It sets nothing, so both systems rely on being assigned
        /// elsewhere before use.
        /// </summary>
        public PlateDecoration4() { }

        /// <summary>
        /// Same steps as the other hooks. For example, if the tint's hue is 0.3 and `si`'s min
        /// colour has hue 0.9, the min colour ends with hue 0.3 and keeps its own saturation and
        /// lightness. The max colour and `sj` get the same hue.
        /// </summary>
        protected override void __nead7a6381eefeeaa7edd7893()
        {
            ParticleSystem.MainModule main = si.main;
            ColorHSL minColor;
            ColorHSL maxColor;
            ColorHSL tint = ColorHSL.FromColor(Node_Color.GetColor(controller.ia)); 
            minColor = ColorHSL.FromColor(main.startColor.colorMin);
            maxColor = ColorHSL.FromColor(main.startColor.colorMax);
            minColor.h = tint.h;
            maxColor.h = tint.h;
            main.startColor = new ParticleSystem.MinMaxGradient(ColorHSL.ToColor(minColor), ColorHSL.ToColor(maxColor));
            main = sj.main;
            ColorHSL secondaryColor = ColorHSL.FromColor(main.startColor.color);
            secondaryColor.h = tint.h;
            main.startColor = ColorHSL.ToColor(secondaryColor);
        }

        /// <summary>
        /// Repeats the recolour. Because the node colour is read during the call, the hook picks up
        /// whatever colour `controller.ia` maps to at that moment.
        /// </summary>
        protected override void __nedf8b2f81ec2019226546e95()
        {
            ParticleSystem.MainModule main = si.main;
            ColorHSL minColor;
            ColorHSL maxColor;
            ColorHSL tint = ColorHSL.FromColor(Node_Color.GetColor(controller.ia)); 
            minColor = ColorHSL.FromColor(main.startColor.colorMin);
            maxColor = ColorHSL.FromColor(main.startColor.colorMax);
            minColor.h = tint.h;
            maxColor.h = tint.h;
            main.startColor = new ParticleSystem.MinMaxGradient(ColorHSL.ToColor(minColor), ColorHSL.ToColor(maxColor));
            main = sj.main;
            ColorHSL secondaryColor = ColorHSL.FromColor(main.startColor.color);
            secondaryColor.h = tint.h;
            main.startColor = ColorHSL.ToColor(secondaryColor);
        }

        /// <summary>
        /// Repeats the recolour, touching `si` before `sj`. Neither system depends on the other, so
        /// the order matters only if one of them throws partway through.
        /// </summary>
        protected override void __nc7f2594a0d923ba0d83b7add()
        {
            ParticleSystem.MainModule main = si.main;
            ColorHSL minColor;
            ColorHSL maxColor;
            ColorHSL tint = ColorHSL.FromColor(Node_Color.GetColor(controller.ia)); 
            minColor = ColorHSL.FromColor(main.startColor.colorMin);
            maxColor = ColorHSL.FromColor(main.startColor.colorMax);
            minColor.h = tint.h;
            maxColor.h = tint.h;
            main.startColor = new ParticleSystem.MinMaxGradient(ColorHSL.ToColor(minColor), ColorHSL.ToColor(maxColor));
            main = sj.main;
            ColorHSL secondaryColor = ColorHSL.FromColor(main.startColor.color);
            secondaryColor.h = tint.h;
            main.startColor = ColorHSL.ToColor(secondaryColor);
        }

        /// <summary>
        /// Same recolour. If `sj` is unassigned, the call throws after `si` has already been
        /// changed, leaving the two systems with different hues.
        /// </summary>
        protected override void __nb4443d7c981b49fbd8de27f1()
        {
            ParticleSystem.MainModule main = si.main;
            ColorHSL minColor;
            ColorHSL maxColor;
            ColorHSL tint = ColorHSL.FromColor(Node_Color.GetColor(controller.ia)); 
            minColor = ColorHSL.FromColor(main.startColor.colorMin);
            maxColor = ColorHSL.FromColor(main.startColor.colorMax);
            minColor.h = tint.h;
            maxColor.h = tint.h;
            main.startColor = new ParticleSystem.MinMaxGradient(ColorHSL.ToColor(minColor), ColorHSL.ToColor(maxColor));
            main = sj.main;
            ColorHSL secondaryColor = ColorHSL.FromColor(main.startColor.color);
            secondaryColor.h = tint.h;
            main.startColor = ColorHSL.ToColor(secondaryColor);
        }

        /// <summary>
        /// Same recolour. It keeps no fields of its own, so overlapping calls from different hooks
        /// cannot leave stale state behind.
        /// </summary>
        protected override void __n0bd049d605dc1d0d2befc852()
        {
            ParticleSystem.MainModule main = si.main;
            ColorHSL minColor;
            ColorHSL maxColor;
            ColorHSL tint = ColorHSL.FromColor(Node_Color.GetColor(controller.ia)); 
            minColor = ColorHSL.FromColor(main.startColor.colorMin);
            maxColor = ColorHSL.FromColor(main.startColor.colorMax);
            minColor.h = tint.h;
            maxColor.h = tint.h;
            main.startColor = new ParticleSystem.MinMaxGradient(ColorHSL.ToColor(minColor), ColorHSL.ToColor(maxColor));
            main = sj.main;
            ColorHSL secondaryColor = ColorHSL.FromColor(main.startColor.color);
            secondaryColor.h = tint.h;
            main.startColor = ColorHSL.ToColor(secondaryColor);
        }

        /// <summary>
        /// Same recolour. Only `startColor` is touched; other settings of both main modules stay as
        /// authored.
        /// </summary>
        protected override void __n08ddad3cff7a13614f516b0b()
        {
            ParticleSystem.MainModule main = si.main;
            ColorHSL minColor;
            ColorHSL maxColor;
            ColorHSL tint = ColorHSL.FromColor(Node_Color.GetColor(controller.ia)); 
            minColor = ColorHSL.FromColor(main.startColor.colorMin);
            maxColor = ColorHSL.FromColor(main.startColor.colorMax);
            minColor.h = tint.h;
            maxColor.h = tint.h;
            main.startColor = new ParticleSystem.MinMaxGradient(ColorHSL.ToColor(minColor), ColorHSL.ToColor(maxColor));
            main = sj.main;
            ColorHSL secondaryColor = ColorHSL.FromColor(main.startColor.color);
            secondaryColor.h = tint.h;
            main.startColor = ColorHSL.ToColor(secondaryColor);
        }

        /// <summary>
        /// Same recolour. Calling it from any hook gives the same result for the same node colour.
        /// </summary>
        protected override void __ne707bc90a0b6680c4a6f750b()
        {
            ParticleSystem.MainModule main = si.main;
            ColorHSL minColor;
            ColorHSL maxColor;
            ColorHSL tint = ColorHSL.FromColor(Node_Color.GetColor(controller.ia)); 
            minColor = ColorHSL.FromColor(main.startColor.colorMin);
            maxColor = ColorHSL.FromColor(main.startColor.colorMax);
            minColor.h = tint.h;
            maxColor.h = tint.h;
            main.startColor = new ParticleSystem.MinMaxGradient(ColorHSL.ToColor(minColor), ColorHSL.ToColor(maxColor));
            main = sj.main;
            ColorHSL secondaryColor = ColorHSL.FromColor(main.startColor.color);
            secondaryColor.h = tint.h;
            main.startColor = ColorHSL.ToColor(secondaryColor);
        }

        /// <summary>
        /// Same recolour as every hook in this class.
        /// </summary>
        protected override void __n2a6c16136e8b6029034b066d()
        {
            ParticleSystem.MainModule main = si.main;
            ColorHSL minColor;
            ColorHSL maxColor;
            ColorHSL tint = ColorHSL.FromColor(Node_Color.GetColor(controller.ia)); 
            minColor = ColorHSL.FromColor(main.startColor.colorMin);
            maxColor = ColorHSL.FromColor(main.startColor.colorMax);
            minColor.h = tint.h;
            maxColor.h = tint.h;
            main.startColor = new ParticleSystem.MinMaxGradient(ColorHSL.ToColor(minColor), ColorHSL.ToColor(maxColor));
            main = sj.main;
            ColorHSL secondaryColor = ColorHSL.FromColor(main.startColor.color);
            secondaryColor.h = tint.h;
            main.startColor = ColorHSL.ToColor(secondaryColor);
        }

        /// <summary>
        /// Last of the identical recolour hooks. Its body must match the others if the tinting
        /// changes.
        /// </summary>
        protected override void __nff733172ded15b1b341926f0()
        {
            ParticleSystem.MainModule main = si.main;
            ColorHSL minColor;
            ColorHSL maxColor;
            ColorHSL tint = ColorHSL.FromColor(Node_Color.GetColor(controller.ia)); 
            minColor = ColorHSL.FromColor(main.startColor.colorMin);
            maxColor = ColorHSL.FromColor(main.startColor.colorMax);
            minColor.h = tint.h;
            maxColor.h = tint.h;
            main.startColor = new ParticleSystem.MinMaxGradient(ColorHSL.ToColor(minColor), ColorHSL.ToColor(maxColor));
            main = sj.main;
            ColorHSL secondaryColor = ColorHSL.FromColor(main.startColor.color);
            secondaryColor.h = tint.h;
            main.startColor = ColorHSL.ToColor(secondaryColor);
        }
    }
}
