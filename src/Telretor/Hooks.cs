// The framework's overridable hooks that the game's classes override but the framework never calls: empty
// virtuals with the signatures the overrides use. The hooks the framework calls are declared beside the code that calls them.
using UnityEngine;

public partial class Node
{
	/// <summary>
	/// Every hook here has an empty body, so an override that calls base gains nothing and one that
	/// skips base loses nothing. Each override with one of these names needs this virtual to
	/// compile against, so removing a line here breaks that override.
	/// </summary>
	protected virtual void OnBecameInvisible() { }
	protected virtual void OnBecameVisible() { }
	protected virtual void OnClickStart() { }
	/// <summary>
	/// These collision hooks take the engine's Collision, so an override has to use that same
	/// parameter type to bind.
	/// </summary>
	protected virtual void OnCollisionEnterEx(Collision collision) { }
	protected virtual void OnCollisionExitAlt(Collision collision) { }
	protected virtual void OnCollisionExitEx(Collision collision) { }
	protected virtual void OnCollisionStayAlt(Collision collision) { }
	protected virtual void OnCollisionStayEx(Collision collision) { }
	protected virtual void OnDragEnd() { }
	protected virtual void OnDragStart() { }
	protected virtual void OnDropEnd() { }
	protected virtual void OnDropStart() { }
	protected virtual void OnFullDelta() { }
	protected virtual void OnHoldStart() { }
	protected virtual void OnLeftDelta() { }
	protected virtual void OnPinchStart() { }
	protected virtual void OnPointUpStartMain() { }
	/// <summary>
	/// The pooling in Elements hands nodes out through Create, takes them back through Destroy and
	/// the node's returnToPool queue, and calls none of these pool-named hooks. Work placed in
	/// their overrides therefore does not run when a pooled element is handed out or returned.
	/// </summary>
	protected virtual void OnPoolClear() { }
	protected virtual void OnPoolDespawn() { }
	protected virtual void OnPoolDespawnAnimation() { }
	protected virtual void OnPoolDespawnImmediate() { }
	protected virtual void OnPoolDispose() { }
	protected virtual void OnPoolReady() { }
	protected virtual void OnPoolRecycle() { }
	protected virtual void OnPoolRemove() { }
	protected virtual void OnPoolReset() { }
	protected virtual void OnPoolSpawn() { }
	protected virtual void OnPoolSpawnAnimation() { }
	protected virtual void OnPoolWarmup() { }
	protected virtual void OnPressStart() { }
	protected virtual void OnPullStart() { }
	protected virtual void OnReleaseDelta() { }
	protected virtual void OnRemove() { }
	protected virtual void OnStartAlt() { }
	protected virtual void OnSwipeEnd() { }
	protected virtual void OnTapEnd() { }
	protected virtual void OnTriggerStayEx(Collision collision) { }
	protected virtual void OnUpDelta() { }
	/// <summary>
	/// These names are used exactly as they stand. An override binds only by the exact name and by
	/// the shape of a parameterless void method, so renaming one here cuts off every override of
	/// it.
	/// </summary>
	protected virtual void __n057786bfc46df66591b97274() { }
	protected virtual void __n075634dbe166721125cf8072() { }
	protected virtual void __n0780357b7a3e45e0f95f67a3() { }
	protected virtual void __n08ddad3cff7a13614f516b0b() { }
	protected virtual void __n0adb4ec2f71ed3ddb2e5a727() { }
	protected virtual void __n0af83cdabab9907043b2d158() { }
	protected virtual void __n0bd049d605dc1d0d2befc852() { }
	protected virtual void __n0c63b772ef259514157e060b() { }
	protected virtual void __n12d5ebbb032ee17e10600946() { }
	protected virtual void __n1374d923600eb698a6365140() { }
	protected virtual void __n150e67ff021786f97a43ce86() { }
	protected virtual void __n159848cceb4bcd1de5dfa3e3() { }
	protected virtual void __n159ee15438545bb6138edcfd() { }
	protected virtual void __n1ab9203ead30c13782efb5de() { }
	protected virtual void __n1cab7d565baff169fb8aff84() { }
	protected virtual void __n1f6824645bc1ff1064fb3248() { }
	protected virtual void __n2307573aaaccaa648c667e64() { }
	protected virtual void __n248d9907a41d4c9b6a1b82d6() { }
	protected virtual void __n271379d8d84dc9d1c7da442b() { }
	protected virtual void __n2a6c16136e8b6029034b066d() { }
	protected virtual void __n2c33728f466d92fe475bb740() { }
	protected virtual void __n2c7fd240409f1890b7935c83() { }
	protected virtual void __n33151b2f184eed2e44a0ef83() { }
	protected virtual void __n382d3130f64dc37921644aa1() { }
	protected virtual void __n45073188560f62bbeb289608() { }
	protected virtual void __n4626e4adb63d69e2036fbe71() { }
	protected virtual void __n48a416c2572755bcab70aad3() { }
	protected virtual void __n48c6fb70ec86ca4ac732fc84() { }
	protected virtual void __n49e2de25f85306f6194e2b2e() { }
	protected virtual void __n5129c1d0097600ac8d11c63a() { }
	protected virtual void __n544d83a88b46aa1d4f2a1a0c() { }
	protected virtual void __n5b74531c61b74e45418d6061() { }
	protected virtual void __n6450298d764cfe6ec9fa8e04() { }
	protected virtual void __n6c87931db978897ea6e2aab0() { }
	protected virtual void __n7540b51d1bc76c491a7e68a8() { }
	protected virtual void __n756dcfbce9a6c667631ec576() { }
	protected virtual void __n78a97e3c5a73ccae9a656f00() { }
	protected virtual void __n7b13549a1de090c347f30e7f() { }
	protected virtual void __n7ba0af0ce5ecc82be35c37d8() { }
	protected virtual void __n7c2085e55bc3362dfb66150f() { }
	protected virtual void __n80208e1f0e514cd3493e9a82() { }
	protected virtual void __n8574798a92ddab31ed508fbf() { }
	protected virtual void __n86dd7fba68b3a9ed9a0f75be() { }
	protected virtual void __n895abb4b3d4e1ee2ef1bbc60() { }
	protected virtual void __n8a4f67f9dd9dd9136902d1cb() { }
	protected virtual void __n8b5c01d88f76311e4eed8b1e() { }
	protected virtual void __n8c1890d9d3d2f1c1a11d5a76() { }
	protected virtual void __n8ea8584b56f574f6ca7edc9f() { }
	protected virtual void __n96651afe6c491dec3fea6f4b() { }
	protected virtual void __n988bfb9e34298ab1f14b0a04() { }
	protected virtual void __na0d24ceb3719d6aa5c410124() { }
	protected virtual void __na8ac7c44dd50eb5e44a1769b() { }
	protected virtual void __naf0093ce8cbd330227f497e0() { }
	protected virtual void __naf7237a0dcdea5cadf1e7492() { }
	protected virtual void __nb02b5f0a7a47aaa9138a8ed4() { }
	protected virtual void __nb0d8975b5087ae19a5435329() { }
	protected virtual void __nb1d3e727f0d32b09c067e124() { }
	protected virtual void __nb4443d7c981b49fbd8de27f1() { }
	protected virtual void __nb4e9911b4464ace1e01759c3() { }
	protected virtual void __nb647ec8bd7d8ddba83d083e9() { }
	protected virtual void __nb77d78971d74bb0ffc1c0bfb() { }
	protected virtual void __nb847da1bdeac97b7d1d12961() { }
	protected virtual void __nc29245aa0f173779d8bd9581() { }
	protected virtual void __nc4a3dbd36c98260905e4d036() { }
	protected virtual void __nc7f2594a0d923ba0d83b7add() { }
	protected virtual void __nc9a5b4c717b2354291c9e094() { }
	protected virtual void __nca5344405eb8bd536751b2cf() { }
	protected virtual void __ncb62554ac27932573202e9b7() { }
	protected virtual void __ncc5f5008c63892d5c9d05f7a() { }
	protected virtual void __ncd67bf291503a3413962fa28() { }
	protected virtual void __ncdeaffebf770f50cc9691e66() { }
	protected virtual void __ncecea731da35d09668bd3aa2() { }
	protected virtual void __ncf6665f1a1b0e0c57dd87922() { }
	protected virtual void __nd0d99c92bca683a25f523cac() { }
	protected virtual void __nd2c8531397d580cde87594dd() { }
	protected virtual void __nd790abec9ba6f116dc6c137a() { }
	protected virtual void __nd79d9b6b8cd2ec4518bb01ba() { }
	protected virtual void __nd8ff04bcbe6b309f6fe5a884() { }
	protected virtual void __ne03cdafc0f4f7d3f09a898db() { }
	protected virtual void __ne54b5725fff0488b21bb2e4c() { }
	protected virtual void __ne707bc90a0b6680c4a6f750b() { }
	protected virtual void __ne913eee18850c9dc4a4625c8() { }
	protected virtual void __nead7a6381eefeeaa7edd7893() { }
	protected virtual void __neaefc174ae508fb9302f52b5() { }
	protected virtual void __neb7f112e7770032b9fde70f0() { }
	protected virtual void __nedf8b2f81ec2019226546e95() { }
	protected virtual void __nee564c367977ada2ac04c4c5() { }
	protected virtual void __nf24988ecd31745289182acc4() { }
	protected virtual void __nf249b74c1ed515e1d49457cb() { }
	protected virtual void __nf55045727d78b06524853b73() { }
	protected virtual void __nfd5da350acdac1753dd329f3() { }
	protected virtual void __nfe6decb4eba901d7210acba2() { }
	protected virtual void __nff733172ded15b1b341926f0() { }
	protected virtual void __nffd3c62a726c1bafae8b565c() { }
}

namespace Telretor.Entities
{
	public partial class Button
	{
		/// <summary>
		/// Click runs only the three press hooks that are declared beside it, in this order: the
		/// unnamed one, then OnClick, then __Activate. It runs none of these, so an override of
		/// __Press, __Release or __Hover does not run on a press.
		/// </summary>
		protected virtual void OnLocalized() { }
		protected virtual void OnLocalizedError() { }
		protected virtual void OnLocalizedWarning() { }
		protected virtual void OnRefresh() { }
		protected virtual void OnRelease() { }
		/// <summary>
		/// __Enable and __Disable stay empty here. SetInteractions only sets the flag that
		/// IsInteractable reads and calls neither hook.
		/// </summary>
		protected virtual void __Disable() { }
		protected virtual void __Enable() { }
		protected virtual void __Hover() { }
		protected virtual void __Press() { }
		protected virtual void __Release() { }
		/// <summary>
		/// These parameterless hooks follow the same rules as the named ones above: their bodies
		/// are empty, and an override binds only by the exact name.
		/// </summary>
		protected virtual void __n0da8c023720cb4bcd7adc8c5() { }
		protected virtual void __n219c5c8061e96ba24d0cb5a8() { }
		protected virtual void __n27233345fbcf325137205fd7() { }
		protected virtual void __n3263d6864d570ea0bf492771() { }
		protected virtual void __n5a4ea99f34c62484e18be9b0() { }
		protected virtual void __n5a940f947df67228b2857351() { }
		protected virtual void __n67e2bb1f0602cffb44440701() { }
		protected virtual void __n68ae3f32f9524cdb8a67f154() { }
		protected virtual void __n818efc8fb18230be2cbe5ed8() { }
		protected virtual void __n9ac8976fab1d310ebf40ebf7() { }
		protected virtual void __nbc95a091286565e076f1c491() { }
		protected virtual void __nd670a98032c5fd391c39140f() { }
		protected virtual void __neb0946ccc86d1703ab2653bd() { }
	}
}

namespace Telretor.Interface
{
	public partial class Window
	{
		/// <summary>
		/// The bool hooks here return false, so an override that defers to base reports false. The
		/// void hooks do nothing. These are public virtual, and C# requires an override to keep
		/// that access, so overrides must be public as well.
		/// </summary>
		public virtual bool __n1f15ea98f14c0fd0addfa122() { return false; }
		public virtual bool __n237097b3322d69b62aab980d() { return false; }
		public virtual void __n333c979ed77e672684fa7a95() { }
		public virtual bool __n3da38d27d453a46bb26056b4() { return false; }
		public virtual bool __n3f8dd9d9956cb56088e6d414() { return false; }
		public virtual void __n40cc91e96cb0a10242be8655() { }
		public virtual bool __n440a3e8fbc310eda2b2231b9() { return false; }
		public virtual bool __n54bf46bf1032f50d9f75b8e3() { return false; }
		public virtual bool __n5c62bad353337780298d5117() { return false; }
		public virtual void __n633592f6df5035e40c42f4fa() { }
		public virtual void __n6bceda16ac5ac8365bbdc0eb() { }
		public virtual void __n6d0f9ec52e78509c829f80ae() { }
		public virtual bool __n956028551c68819fc67c491a() { return false; }
		public virtual bool __n98db97d7e87bb810aacdec5b() { return false; }
		public virtual void __n9e8e3aac95e85501c384ae68() { }
		public virtual bool __na19cc42b988262329f5aa8f0() { return false; }
		public virtual bool __na996006ac399c44f1712e6db() { return false; }
		public virtual bool __na9b09fefac69be28d3b834cb() { return false; }
		public virtual bool __naf0074cfd9271947727634be() { return false; }
		public virtual bool __nb3ed95bc250d3ab1ff6e33d8() { return false; }
		public virtual bool __nc1384ef52970146790f185c7() { return false; }
	}
}

namespace Telretor.Screens
{
	public partial class Screen
	{
		/// <summary>
		/// The Screen hooks follow the same pattern: void ones are empty and bool ones answer
		/// false. All of them are public, so every override must be public too.
		/// </summary>
		public virtual void CustomOnShow() { }
		public virtual void OnHideKeepWheel() { }
		public virtual void OnHideQuick() { }
		public virtual void OnShowAgain() { }
		public virtual void __n020407896ef1a14107085fd7() { }
		/// <summary>
		/// A base call from an override of one of these bool hooks yields false, as the other bool
		/// hooks in this group do.
		/// </summary>
		public virtual bool __n06c862c3ee90a864838d67f1() { return false; }
		public virtual void __n0cc3605bef3f5bac8cba66b7() { }
		public virtual void __n241f95db36d349afb4813170() { }
		public virtual bool __n305bbbdeace1abd63788d174() { return false; }
		public virtual bool __n30a251714ee942f9b069e700() { return false; }
		public virtual void __n3dbaab78096f7df16df457a1() { }
		public virtual void __n52d383b7587d1677ea9a3cb2() { }
		public virtual void __n5943a7428d4dd824ef713a98() { }
		public virtual bool __n5ce68e983a962a480006180a() { return false; }
		public virtual void __n663a844fbabde3ab5e64c0de() { }
		public virtual bool __n6bdc391058ec39cf2c24ed17() { return false; }
		public virtual void __n7ebc5007cd96454d5ba840ea() { }
		public virtual void __n7f9a22815fa4b6dc44a9ad5f() { }
		public virtual bool __n8535fb5ed540f052a8e6acfe() { return false; }
		public virtual void __n934a86d838c94f738b8fb50c() { }
		public virtual bool __n9c32a3fae6f1c589db92b27c() { return false; }
		public virtual void __n9d68507b6ba3972d68fe5f39() { }
		public virtual void __na87cbf479d228bfe26c434f8() { }
		public virtual bool __nc27c3b8c8cccfd3e01fd2618() { return false; }
		public virtual void __nc3912babb26084bc80eadab7() { }
		public virtual void __ncc607d8663a58db89ef08121() { }
		public virtual void __nd0dd5213ab7ee56a14ef835e() { }
		public virtual void __nd8664d784b59a60c770619f9() { }
		public virtual bool __nda38e2a31feb426efa441955() { return false; }
		public virtual void __ne76b03aec9d0b64cc6b55923() { }
		public virtual void __ne84d65810873529dcced61eb() { }
		public virtual bool __nf1ea0da5486a6633e2f3ffc2() { return false; }
		public virtual void __nf4cb8dae57217edeb88bf9d6() { }
		public virtual bool __nfd1c65bce8dce7371f2f3a1b() { return false; }
	}
}

namespace Telretor.Popups
{
	public partial class Popup
	{
		/// <summary>
		/// OnRecycle is protected while the other Popup hooks are public, and an override has to
		/// keep the access it replaces. Notification overrides CustomShow and CustomHide, not
		/// these, so its fade in and fade out do not pass through OnShown or OnHidden.
		/// </summary>
		protected virtual void OnRecycle() { }
		/// <summary>
		/// OnHidden and OnShown are empty here; a popup that needs work done on show or hide gets
		/// it only from its own override.
		/// </summary>
		public virtual void OnHidden() { }
		public virtual void OnShown() { }
		/// <summary>
		/// The bool hooks of Popup answer false unless they are overridden. The void ones do
		/// nothing.
		/// </summary>
		public virtual bool __n006dec6dcf7a68ccb3605676() { return false; }
		public virtual bool __n160a1bc99bcd6df14f82186f() { return false; }
		public virtual void __n19b78004d00e4301aca26f67() { }
		public virtual bool __n23ab1bc0afa614aa4e6844b8() { return false; }
		public virtual void __n316ad8e46909a2641e6255b5() { }
		public virtual bool __n37e758d4eb918e59dfa1aeb0() { return false; }
		public virtual bool __n41c7c2225a6d81a5c167146d() { return false; }
		public virtual bool __n41ce3576ba2ad18cc36d16c0() { return false; }
		public virtual bool __n564a2bb102bb6041a80fe346() { return false; }
		public virtual bool __n5e8f39a34d409004a9868941() { return false; }
		public virtual void __n8c93cfb8b905f1a56207d4c0() { }
		public virtual bool __n90364d9df11e229a007d279e() { return false; }
		public virtual void __naaccc365c7088a9b7041b4af() { }
		public virtual bool __ncd889bcb6f9447141f64dce5() { return false; }
	}
}
