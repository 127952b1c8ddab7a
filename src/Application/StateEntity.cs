using Telretor.Application.Entities;

namespace Telretor.Application
{
	/// <summary>
	/// An entity that the Environment tells of each state it enters and of each frame in a state
	/// (Counter, Generator); the hooks that a class has no work for stay empty here.
	/// </summary>
	public class StateEntity : Entity
	{
		public virtual void OnRevive() { }

		public virtual void OnWheel() { }

		public virtual void OnPromotion() { }

		public virtual void OnRent() { }

		public virtual void OnCapture() { }

		public virtual void OnMore() { }

		public virtual void OnStore() { }

		public virtual void UpdateWheel() { }

		public virtual void UpdateCapture() { }

		public virtual void UpdateStore() { }

		public virtual void UpdatePromotion() { }

		public virtual void UpdateRent() { }

		public virtual void UpdateRevive() { }

		public virtual void UpdatePrepare() { }

		public virtual void UpdateMenu() { }

		public virtual void UpdateMore() { }

		public virtual void UpdateFinish() { }
	}
}
