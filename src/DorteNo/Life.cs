/*
 * A pickup item worth PickScore points that plays its "Items/life" animation and sits in the
 * physics world as a kinematic circle.
 */
using SytaVio.Animation;
using SytaVio.Control;
using FarseerPhysics.Dynamics;
using FarseerPhysics.Dynamics.Contacts;
using FarseerPhysics.Factories;
using Microsoft.Xna.Framework;
namespace DorteNo {
	class Life : Item {
		private const float BoxWidth	= 0.2f;
		private const float BoxHeight 	= 0.2f;
		private const int PickScore = 5;
		
		public Life() {}

		public Life(World world, Vector2 position) : base(world, position, 0.4f, 0.4f, PickScore) {
			animations.Add((int)AnimationId.Move, new Animation2D("Items/life", true, 3, 4));
			currentAnimation = animations[(int)AnimationId.Move];
			currentAnimation.Play();
		}
	
		public override void CreateBody(World world) {
			// Radius BoxWidth (0.2) gives a 0.4 diameter, matching the size passed to base; 0.5f
			// is the density, and this is the user data.
			box = FixtureFactory.CreateCircle(
				world,
				BoxWidth,
				0.5f,
				initialPosition,
				this
			);

			// Kinematic, so gravity and collisions never move the item.
			box.Body.BodyType = BodyType.Kinematic;
		}

		enum AnimationId {
			Move = 0
		}
	}
}
