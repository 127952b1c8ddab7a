/*
 * Wraps asynchronous platform work in an overlay made of a fading background and a spinning
 * spinner. The work covers promotion ads, game services sign-in, sharing, purchases, restores,
 * bundle downloads and loading text. Most entry paths switch on EType, call the base Show with a
 * callback that starts the operation, and report the outcome through the caller's callback.
 * Teardown is queued with Hide(delay, action) or WaitAndCall, which both put a delay and then the
 * action on this popup's sequence. CustomShow builds the tweens, and CustomHide and similar
 * overrides reverse them and end in DestroyAndHide. Product result texts and displaySong.secondary
 * are shared and cleared by timed actions.
 */
using UnityEngine;
using UnityEngine.Serialization;

using Telretor.Popups;
using Telretor.Entities;
using Telretor.Extensions;
using Telretor.Platform;


using DG.Tweening;

using TMPro;

namespace Telretor.Application.Popups
{
	using Misc;

	public class Process : Popup
	{
		/// <summary>
		/// FormerlySerializedAs keeps inspector values saved under the names awm to awp loading
		/// into these fields.
		/// </summary>
		[Header("Process references")]
		[FormerlySerializedAs("awm")]
		public Node background;
		[FormerlySerializedAs("awn")]
		public Node spinner;
		[FormerlySerializedAs("awo")]
		public Texts texts;
		[FormerlySerializedAs("awp")]
		public DisplaySong displaySong;

		/// <summary>
		/// Has the same teardown shape as CustomHide, with larger tween arguments and a 1.25 delay
		/// before DestroyAndHide. It displays the APPLICATION ad screen instead of POPUP and
		/// returns false.
		/// </summary>
		public override bool __n006dec6dcf7a68ccb3605676()
		{
			background.Sequence(Tweener_Color.Fade(background, 1.5, 1.3));
			spinner.Sequence(Tweener_Scale.Scale(spinner, 0.8, 1.3));

			texts.process.Destroy(true);

			Sequence(Tweener_Delay.Delay(this, 1.25), Tweener_Misc.Finish(this, DestroyAndHide));

			Ad.Display(Ad.Screen.APPLICATION);
			return (false);
		}

		/// <summary>
		/// Reverses CustomShow: the background fade and spinner scale go toward 0 and the status
		/// text is destroyed. DestroyAndHide then runs after a 0.3 delay, which outlasts the 0.2
		/// tweens, so the overlay is removed only once it has faded. The POPUP ad screen that
		/// CustomShow hid is displayed again.
		/// </summary>
		public override bool CustomHide()
		{
			background.Sequence(Tweener_Color.Fade(background, 0.2, 0));
			spinner.Sequence(Tweener_Scale.Scale(spinner, 0.2, 0));

			texts.process.Destroy(true);

			Sequence(Tweener_Delay.Delay(this, 0.3), Tweener_Misc.Finish(this, DestroyAndHide));

			Ad.Display(Ad.Screen.POPUP);
			return (true);
		}

		/// <summary>
		/// Calls base.OnHide directly, bypassing this class's OnHide override, which only forwards
		/// to the base anyway.
		/// </summary>
		public override void __n316ad8e46909a2641e6255b5()
		{
			base.OnHide();
		}

		/// <summary>
		/// Results here differ from the Show overload. Offline SERVICES reports true, and an
		/// already signed-in player reports false after leaderboards open. SHARE and PURCHASE never
		/// invoke callback. NONE, DOWNLOAD and LOADING match no case and do nothing.
		/// </summary>
		public virtual void OpenProcess(EType type, System.Action<bool> callback, string message = "")
		{
			// step aliases this for the nested lambdas; step.Show and Show reach the same
			// overload.
			var step = this;

			switch (type)
			{
				case EType.PROMOTION:
				// Only LOADED and NONE are handled, and any other Ad.State leaves callback
				// uncalled. A loaded ad reports false without showing the overlay.
				switch (Ad.State)
				{
					case Ad.EStatus.LOADED:
					callback(false);
					break;

					case Ad.EStatus.NONE:
					// With no ad and no connection, false is reported at once, before the
					// controller's promotion state is read.
					if (Internet.Status() == Internet.EStatus.OFF)
					{
						callback(false);
						break;
					}

					var state = controller.promotion;

					// When the promotion is already YES, the overlay is skipped. Otherwise the
					// Display result is forwarded, and after a 1.2 delay the popup is destroyed
					// and Controller.Hide runs.
					switch (state)
					{
						case Controller.EPromotion.YES:
						callback(false);
						break;

						default:

						Show(()=> {
							controller.Display((status)=> {
								callback(status);

								Hide(1.2, ()=> {
									Destroy(true);
									Controller.Hide();
								});
							});
						});
						break;
					}
					break;
				}
				break;

				case EType.SERVICES:
				if (Internet.Status() == Internet.EStatus.OFF)
				{
					callback(true);
					break;
				}

				// A false Services.State() means sign-in is needed, so Authenticate runs inside
				// the overlay. On success, achievements open. On failure, texts.process shows the
				// error, or a fixed prompt when error is empty.
				if (Services.State() == false)
				{
					Show(()=> {
						Services.Authenticate((s, error)=> {
							callback(s);

							if (s == true)
							{
								Services.ShowAchievements(null);
							}
							else
							{
								string text;

								// Only the empty string matches here; a null error takes the else
								// branch and is assigned as the text.
								if (error == "")
								{
									text = "Gamecenter und Google Play Games Dienst anmelden. Erfolge werden bestätigt und vorherige Erfolge abgerufen";
								}
								else
								{
									text = error;
								}

								texts.process.text = text;
								texts.process.PlayEffect();
							}
						});
					});

					// This is queued alongside Show rather than in the Authenticate callback, so
					// the 1.5 delay is timed from this call, not from the sign-in result.
					Hide(1.5, ()=> {
						Destroy(true);
						OnHide();
					});
				}
				else
				{
					Services.ShowLeaderboards(null);
					callback(false);
				}
				break;

				case EType.SHARE:
				Show(()=> {
					// Share status is used only for messaging: ERROR and FAILED do nothing. CHOOSE
					// writes message, or a fixed prompt when message is null or empty, into
					// displaySong.secondary and clears it after a 3 delay.
					Sharer.Share(null, false, (status)=> {
						switch (status)
						{
							case Controller.EShare.ERROR:
							break;

							case Controller.EShare.FAILED:
							break;

							case Controller.EShare.CHOOSE:

							string text;

							if (string.IsNullOrEmpty(message) == false)
							{
								text = message;
							}
							else
							{
								text = "Bitte wähle eine Sprache aus";
							}

							displaySong.secondary.text = text;

							step.Show(()=> {
								step.Hide(3, ()=> {
									displaySong.secondary.text = "";
								});
							});
							break;
						}
					});
				});
				break;

				case EType.PURCHASE:
				// Clears every product's result text after a 0.7 delay, timed from this call
				// rather than from any Display result.
				WaitAndCall(0.7, ()=> {
					foreach (var val in controller.products)
					{
						val.result.text = "";
					}
				});

				Show(()=> {
					// The first Display reports an error state, an ownership flag and a sku. The
					// switch only handles messages, and the nested Display below runs for every
					// err value, ERROR included.
					controller.Display((err, owned, sku)=> {
						switch (err)
						{
							case Controller.EPurchase.ERROR:
							break;

							case Controller.EPurchase.UNAVAILABLE:

							string text;

							if (string.IsNullOrEmpty(message) == false)
							{
								text = message;
							}
							else
							{
								text = "Bitte wähle ein Produkt aus";
							}

							displaySong.secondary.text = text;

							step.Show(()=> {
								step.Hide(3, ()=> {
									displaySong.secondary.text = "";
								});
							});

							foreach (var val in controller.products)
							{
								val.result.text = "";
							}
							break;
						}

						controller.Display((status)=> {
							Show(()=> {
								switch (status)
								{
									case Controller.EPurchase.RECEIPT:
									case Controller.EPurchase.OWNED:
									// Product skus are compared to sku case-insensitively: the
									// matching product gets the highlighted label and every other
									// product an empty string. For example, sku "gold" marks a
									// product whose sku is "Gold" and blanks the rest. All labels
									// are cleared again after a 15 delay.
									if (string.IsNullOrEmpty(sku) == false)
									{
										for (var i = 0; i < controller.products.Length; i++)
										{
											controller.products[i].result.text = ((string.Compare(controller.products[i].sku, sku, true) == 0) ? "Hinzugefügt <color=#FFB100>•</color>" : "");
										}
									}
									break;
								}

								Hide(15, ()=> {
									foreach (var val in controller.products)
									{
										val.result.text = "";
									}
								});
							});
						});
					});
				});
				break;

				// Teardown through Destroy and Controller.Hide is queued for 1.2 before Show
				// starts. ERROR and UNAVAILABLE report false, while RESTORED reports nothing here.
				// INITIALIZING and RESTORING show a one-entry hint, and RESTORED shows a two-entry
				// hint.
				case EType.PURCHASE_RESTORE:
				WaitAndCall(1.2, ()=> {
					Destroy(true);
					Controller.Hide();
				});

				Show(()=> {
					controller.Display((err, status)=> {
						switch (err)
						{
							case Controller.EPurchase.ERROR:
							callback(false);
							break;

							case Controller.EPurchase.UNAVAILABLE:
							callback(false);
							break;
						}

						// err and status are checked independently, so a result that reported an
						// error can still show a restore hint.
						switch (status)
						{
							case Controller.EPurchase.INITIALIZING:
							case Controller.EPurchase.RESTORING:
							Show(()=> {
								Platform.Hint.Show(Controller.Popup, 1, Controller.ProcessHintMessage(),new Hint.Info[1] {
									new Hint.Info()
									{
										message = Controller.RestoreProcessing,
										write = true
									}
								});
							});
							break;

							case Controller.EPurchase.RESTORED:
							Show(()=> {
								Platform.Hint.Show(Controller.Popup, 0, Controller.ProcessHintMessage(),new Hint.Info[2] {
									new Hint.Info()
									{
										message = Controller.RestoreComplete,
										write = true
									},
									new Hint.Info()
									{
										message = Controller.RestoreHint,
										write = false
									}
								});
							});
							break;
						}
					});
				});
				break;
			}
		}

		/// <summary>
		/// A quicker teardown: the tweens use other arguments, the status text goes through the
		/// no-argument Destroy, and DestroyAndHide runs after a 0.14 delay. Afterwards the POPUP ad
		/// screen is displayed.
		/// </summary>
		public override bool __n98db97d7e87bb810aacdec5b()
		{
			background.Sequence(Tweener_Color.Fade(background, 0.41, 0.38));
			spinner.Sequence(Tweener_Scale.Scale(spinner, 0.38, 0.79));

			texts.process.Destroy();
			Sequence(Tweener_Delay.Delay(this, 0.14), Tweener_Misc.Finish(this, DestroyAndHide));

			Ad.Display(Ad.Screen.POPUP);
			return (true);
		}

		public override void __n6bceda16ac5ac8365bbdc0eb()
		{
			base.OnHide();
		}

		/// <summary>
		/// Same operations as OpenProcess with other results and timings. A loaded ad reports false
		/// and a YES promotion true. Offline SERVICES reports false, and signed-in players true.
		/// SHARE reports true only for SHARED, and PURCHASE reports the owned flag of each first
		/// Display result. Teardowns use 5 and 15 delays.
		/// </summary>
		public virtual void Show(EType type, System.Action<bool> callback, string message = "")
		{
			var step = this;

			switch (type)
			{
				case EType.PROMOTION:
				switch (Ad.State)
				{
					case Ad.EStatus.LOADED:
					callback(false);
					break;

					case Ad.EStatus.NONE:
					if (Internet.Status() == Internet.EStatus.OFF)
					{
						callback(false);
						break;
					}

					var state = controller.promotion;

					switch (state)
					{
						case Controller.EPromotion.YES:
						callback(true);
						break;

						default:

						Show(()=> {
							controller.Display((status)=> {
								callback(status);

								Hide(5, ()=> {
									Destroy(true);
									Controller.Hide();
								});
							});
						});
						break;
					}
					break;
				}
				break;

				case EType.SERVICES:
				if (Internet.Status() == Internet.EStatus.OFF)
				{
					callback(false);
					break;
				}

				if (Services.State() == false)
				{
					Show(()=> {
						Services.Authenticate((s, error)=> {
							callback(s);

							if (s == true)
							{
								Services.ShowAchievements(null);
							}
							else
							{
								string text;

								if (error == "")
								{
									text = "Gamecenter und Google Play Games Dienst anmelden. Erfolge werden bestätigt und vorherige Erfolge abgerufen";
								}
								else
								{
									text = error;
								}

								// Unlike OpenProcess, the status text is recreated here before the
								// error is written, since the hide overrides destroy it.
								texts.process.Create(true);
								texts.process.text = text;
								texts.process.PlayEffect();
							}
						});
					});

					Hide(5, ()=> {
						Destroy(true);
						OnHide();
					});
				}
				else
				{
					Services.ShowLeaderboards(null);
					callback(true);
				}

				break;

				case EType.SHARE:
				Show(()=> {
					Sharer.Share(null, false, (status)=> {
						// Hides with no follow-up action before reporting. The cast makes null
						// bind to the Hide overload taking a System.Action.
						Hide((System.Action)null);
						callback(status == Controller.EShare.SHARED);
						switch (status)
						{
							case Controller.EShare.CHOOSE:

							string text;

							if (string.IsNullOrEmpty(message) == false)
							{
								text = message;
							}
							else
							{
								text = "Bitte wähle eine Sprache aus";
							}

							displaySong.secondary.text = text;

							step.Show(()=> {
								step.Hide(3, ()=> {
									displaySong.secondary.text = "";
								});
							});
							break;
						}
					});
				});
				break;

				case EType.PURCHASE:
				// This 15-delay clear is timed from this call; the inner Hide(15) below queues a
				// second clear after the status result.
				Hide(15, ()=> {
					foreach (var val in controller.products)
					{
						val.result.text = "";
					}
				});

				Show(()=> {
					controller.Display((err, owned, sku)=> {
						// owned is reported before err is examined, so error results still reach
						// the caller.
						callback(owned);
						switch (err)
						{
							case Controller.EPurchase.ERROR:
							break;

							case Controller.EPurchase.UNAVAILABLE:

							string text;

							if (string.IsNullOrEmpty(message) == false)
							{
								text = message;
							}
							else
							{
								text = "Bitte wähle ein Produkt aus";
							}

							displaySong.secondary.text = text;

							step.Show(()=> {
								step.Hide(3, ()=> {
									displaySong.secondary.text = "";
								});
							});

							foreach (var val in controller.products)
							{
								val.result.text = "";
							}
							break;
						}

						controller.Display((status)=> {
							Show(()=> {
								switch (status)
								{
									case Controller.EPurchase.RECEIPT:
									case Controller.EPurchase.OWNED:
									if (string.IsNullOrEmpty(sku) == false)
									{
										for (var i = 0; i < controller.products.Length; i++)
										{
											controller.products[i].result.text = ((string.Compare(controller.products[i].sku, sku, true) == 0) ? "Hinzugefügt <color=#FFB100>•</color>" : "");
										}
									}
									break;
								}

								Hide(15, ()=> {
									foreach (var val in controller.products)
									{
										val.result.text = "";
									}
								});
								Hide((System.Action)null);
							});
						});
					});
				});
				break;

				case EType.PURCHASE_RESTORE:
				Show(()=> {
					controller.Display((err, status)=> {
						switch (err)
						{
							case Controller.EPurchase.ERROR:
							callback(false);
							break;

							case Controller.EPurchase.UNAVAILABLE:
							callback(false);
							break;
						}

						switch (status)
						{
							case Controller.EPurchase.INITIALIZING:
							case Controller.EPurchase.RESTORING:
							Show(()=> {
								Platform.Hint.Show(Controller.Popup, 1, Controller.ProcessHintMessage(),new Hint.Info[1] {
									new Hint.Info()
									{
										message = Controller.RestoreProcessing,
										write = true
									}
								});
							});
							break;

							case Controller.EPurchase.RESTORED:
							// Of OpenProcess, this overload, PresentProcess and LaunchProcess,
							// only this one reports true on RESTORED, and it does so before the
							// completion hint is shown.
							callback(true);
							Show(()=> {
								Platform.Hint.Show(Controller.Popup, 0, Controller.ProcessHintMessage(),new Hint.Info[2] {
									new Hint.Info()
									{
										message = Controller.RestoreComplete,
										write = true
									},
									new Hint.Info()
									{
										message = Controller.RestoreHint,
										write = false
									}
								});
							});
							break;
						}
					});
				});

				// Set after Show, whose Create restarts the overlay's tweens.
				Hide(15, ()=> {
					Destroy(true);
					Controller.Hide();
				});
				break;
			}
		}

		/// <summary>
		/// Builds the overlay from scratch. The background is created at fade 0 and faded to 1, and
		/// the spinner is created at scale 0 and rotation 0. Spawn then receives an InOutSine
		/// scale-in to 1 and a looping RotateBy. In DOTween, LoopType.Incremental starts each loop
		/// from the previous end value, so the spinner keeps turning instead of snapping back. The
		/// song display is refreshed, and the POPUP ad screen stays hidden until CustomHide
		/// displays it.
		/// </summary>
		public override bool CustomShow()
		{
			background.Create(true);
			background.SetFade(0);

			background.Sequence(Tweener_Color.Fade(background, 0.2, 1));

			spinner.Create(true);
			spinner.SetFade(1);
			spinner.SetScale(0);
			spinner.SetRotation(0);

			spinner.Spawn(
			spinner.Sequence(
			Tweener_Scale.Scale(spinner, 0.2, 1).SetEase(Ease.InOutSine)),

			spinner.Sequence(
			Tweener_Rotate.RotateBy(spinner, 1, 0, 0, -100),
			Tweener_Misc.Loops(spinner, LoopType.Incremental)));

			displaySong.OnUpdateData();

			Ad.Hide(Ad.Screen.POPUP);
			return (false);
		}

		/// <summary>
		/// An alternative show set-up with the same structure as CustomShow but other start values
		/// and tween arguments, a linear scale ease, and MAIN as the hidden ad screen.
		/// </summary>
		public override bool __nc1384ef52970146790f185c7()
		{
			background.Create(true);
			background.SetFade(1);

			background.Sequence(Tweener_Color.Fade(background, 1.6, 0.45));

			spinner.Create(true);
			spinner.SetFade(0.55f);
			spinner.SetScale(1.43f);
			spinner.SetRotation(1.6f);

			spinner.Spawn(
			spinner.Sequence(
			Tweener_Scale.Scale(spinner, 1.5f, 0.55f).SetEase(Ease.Linear)),

			spinner.Sequence(
			Tweener_Rotate.RotateBy(spinner, 14f, 1, 1.425f, 1.54f),
			Tweener_Misc.Loops(spinner, LoopType.Incremental)));

			displaySong.OnUpdateData();

			Ad.Hide(Ad.Screen.MAIN);
			return (false);
		}

		/// <summary>
		/// The spinner is created with Create(false), and its rotation loops with LoopType.Yoyo,
		/// which plays each loop forwards and then backwards. CAMERA is the hidden ad screen, and
		/// the method returns true.
		/// </summary>
		public override bool __n160a1bc99bcd6df14f82186f()
		{
			background.Create(true);
			background.SetFade(0.45f);

			background.Sequence(Tweener_Color.Fade(background, 1.2, 1.8));

			spinner.Create(false);
			spinner.SetFade(1.8f);
			spinner.SetScale(1.44f);
			spinner.SetRotation(0.69f);

			spinner.Spawn(
			spinner.Sequence(
			Tweener_Scale.Scale(spinner, 1.8f, 1.86f).SetEase(Ease.Linear)),

			spinner.Sequence(
			Tweener_Rotate.RotateBy(spinner, 0.26f, 1.11f, 1.81f, 1.9f),
			Tweener_Misc.Loops(spinner, LoopType.Yoyo)));

			displaySong.OnUpdateData();

			Ad.Hide(Ad.Screen.CAMERA);
			return (true);
		}

		/// <summary>
		/// LOADING reports true with the value as text once the overlay is shown. DOWNLOAD fetches the
		/// url given as message and reports progress strings with false until the download finishes,
		/// then true with the downloaded file's path.
		/// </summary>
		public virtual void Show(EType type, System.Action<bool, string> callback, int value, string message = "")
		{
			switch (type)
			{
				case EType.LOADING:
				// The status text is created before Show so it exists when the Show callback
				// writes message into it.
				texts.process.Create(true);

				Show(()=> {
					texts.process.text = message;
					texts.process.PlayEffect();

					// LOADING always reports true with value as text; for example, value 3 reports
					// (true, "3").
					callback(true, value.ToString());
				});
				break;

				case EType.DOWNLOAD:
				texts.process.Create(true);

				Show(()=> {
					texts.process.text = message;
					texts.process.PlayEffect();

					string text;
					Const.File name;

					// A negative value selects the update bundle and reports that enum member's
					// name. Otherwise value is reported as text and the regular bundle is used.
					// For example, -1 downloads as UPDATE_BUNDLE_ASSETS, while 2 reports "2" and
					// downloads as BUNDLE_ASSETS.
					if (value < 0)
					{
						text = Const.File.UPDATE_BUNDLE_ASSETS.ToString();
						name = Const.File.UPDATE_BUNDLE_ASSETS;
					}
					else
					{
						text = value.ToString();
						name = Const.File.BUNDLE_ASSETS;
					}

					callback(false, text);

					// Bundle.Grab resolves message into a bill, whose downloadURL and uncachedHash
					// are passed to Bundle.Download. If Grab takes its second path, the caller
					// gets false with Bundle.IsUpdateAvailable as text.
					Bundle.Grab(message, true, (bill)=> {
						Bundle.Download(name, bill.downloadURL, bill.uncachedHash, (progress, uri, bytes)=> {
							// Progress is scaled to a percentage and formatted with no decimals;
							// for example, progress 0.456 reports (false, "46").
							callback(false, (progress * 100).ToString("0"));
						}, (progress, uri, bytes)=> {
							// The completion handler is the only place in DOWNLOAD that reports
							// true, and it reports the downloaded file's path.
							callback(true, uri);
						});
					}, ()=> {
						callback(false, Bundle.IsUpdateAvailable.ToString());
					});
				});
				break;
			}
		}

		/// <summary>
		/// Handles only PURCHASE_RESTORE and LOADING. PURCHASE_RESTORE writes message into the
		/// status text, shows a hint on Controller.Popup using value, and forwards the hint's
		/// result with an empty string. LOADING behaves like the LOADING case of Show.
		/// </summary>
		public virtual void RequestProcess(EType type, System.Action<bool, string> callback, int value, string message = "")
		{
			switch (type)
			{
				case EType.PURCHASE_RESTORE:
				texts.process.Create(true);

				Show(()=> {
					texts.process.text = message;
					texts.process.PlayEffect();

					Platform.Hint.Show(Controller.Popup, value, 0, (r)=> {
						callback(r, "");
					});
				});
				break;

				case EType.LOADING:
				texts.process.Create(true);

				Show(()=> {
					texts.process.text = message;
					texts.process.PlayEffect();
					callback(true, value.ToString());
				});
				break;
			}
		}

		public override void __n40cc91e96cb0a10242be8655()
		{
			base.OnShow();
		}

		/// <summary>
		/// Queues the delay and then callback on this popup's sequence. It has the same body as
		/// Hide(double, Action).
		/// </summary>
		public virtual void WaitAndCall(double delay, System.Action callback)
		{
			Sequence(Tweener_Delay.Delay(this, delay), Tweener_Misc.Finish(this, ()=> {
				callback();
			}));
		}

		public override void __n333c979ed77e672684fa7a95()
		{
			base.OnHide();
		}

		/// <summary>
		/// Another variant with its own results. A loaded ad reports true and a YES promotion
		/// false, and offline SERVICES reports true. The delays are 0.91 for services teardown,
		/// 0.38 for the purchase clear and 0.41 for restore teardown. SHARE and PURCHASE never
		/// invoke callback.
		/// </summary>
		public virtual void PresentProcess(EType type, System.Action<bool> callback, string message = "")
		{
			var step = this;

			switch (type)
			{
				case EType.PROMOTION:
				switch (Ad.State)
				{
					case Ad.EStatus.LOADED:
					callback(true);
					break;

					case Ad.EStatus.NONE:
					if (Internet.Status() == Internet.EStatus.OFF)
					{
						callback(false);
						break;
					}

					var state = controller.promotion;

					switch (state)
					{
						case Controller.EPromotion.YES:
						callback(false);
						break;

						default:

						Show(()=> {
							controller.Display((status)=> {
								callback(status);

								Hide(5, ()=> {
									Destroy(true);
									Controller.Hide();
								});
							});
						});
						break;
					}
					break;
				}
				break;

				case EType.SERVICES:
				if (Internet.Status() == Internet.EStatus.OFF)
				{
					callback(true);
					break;
				}

				if (Services.State() == false)
				{
					Show(()=> {
						Services.Authenticate((s, error)=> {
							callback(s);

							if (s == true)
							{
								Services.ShowAchievements(null);
							}
							else
							{
								string text;

								if (error == "")
								{
									text = "Gamecenter und Google Play Games Dienst anmelden. Erfolge werden bestätigt und vorherige Erfolge abgerufen";
								}
								else
								{
									text = error;
								}

								texts.process.text = text;
								texts.process.PlayEffect();
							}
						});
					});

					WaitAndCall(0.91, ()=> {
						Destroy(true);
						OnHide();
					});
				}
				else
				{
					Services.ShowLeaderboards(null);
					callback(false);
				}
				break;

				case EType.SHARE:
				Show(()=> {
					Sharer.Share(null, false, (status)=> {
						switch (status)
						{
							case Controller.EShare.CHOOSE:

							string text;

							if (string.IsNullOrEmpty(message) == false)
							{
								text = message;
							}
							else
							{
								text = "Bitte wähle eine Sprache aus";
							}

							displaySong.secondary.text = text;

							step.Show(()=> {
								step.Hide(3, ()=> {
									displaySong.secondary.text = "";
								});
							});
							break;
						}
					});
				});
				break;

				case EType.PURCHASE:
				Hide(0.38, ()=> {
					foreach (var val in controller.products)
					{
						val.result.text = "";
					}
				});

				Show(()=> {
					controller.Display((err, owned, sku)=> {
						switch (err)
						{
							case Controller.EPurchase.ERROR:
							break;

							case Controller.EPurchase.UNAVAILABLE:

							string text;

							if (string.IsNullOrEmpty(message) == false)
							{
								text = message;
							}
							else
							{
								text = "Bitte wähle ein Produkt aus";
							}

							displaySong.secondary.text = text;

							step.Show(()=> {
								step.Hide(3, ()=> {
									displaySong.secondary.text = "";
								});
							});

							foreach (var val in controller.products)
							{
								val.result.text = "";
							}
							break;
						}

						controller.Display((status)=> {
							Show(()=> {
								switch (status)
								{
									case Controller.EPurchase.RECEIPT:
									case Controller.EPurchase.OWNED:
									if (string.IsNullOrEmpty(sku) == false)
									{
										for (var i = 0; i < controller.products.Length; i++)
										{
											controller.products[i].result.text = ((string.Compare(controller.products[i].sku, sku, true) == 0) ? "Hinzugefügt <color=#FFB100>•</color>" : "");
										}
									}
									break;
								}

								Hide(15, ()=> {
									foreach (var val in controller.products)
									{
										val.result.text = "";
									}
								});
							});
						});
					});
				});
				break;

				case EType.PURCHASE_RESTORE:
				WaitAndCall(0.41, ()=> {
					Destroy(true);
					Controller.Hide();
				});

				Show(()=> {
					controller.Display((err, status)=> {
						switch (err)
						{
							case Controller.EPurchase.ERROR:
							callback(false);
							break;

							case Controller.EPurchase.UNAVAILABLE:
							callback(false);
							break;
						}

						switch (status)
						{
							case Controller.EPurchase.INITIALIZING:
							case Controller.EPurchase.RESTORING:
							Show(()=> {
								Platform.Hint.Show(Controller.Popup, 1, Controller.ProcessHintMessage(),new Hint.Info[1] {
									new Hint.Info()
									{
										message = Controller.RestoreProcessing,
										write = true
									}
								});
							});
							break;

							case Controller.EPurchase.RESTORED:
							Show(()=> {
								Platform.Hint.Show(Controller.Popup, 0, Controller.ProcessHintMessage(),new Hint.Info[2] {
									new Hint.Info()
									{
										message = Controller.RestoreComplete,
										write = true
									},
									new Hint.Info()
									{
										message = Controller.RestoreHint,
										write = false
									}
								});
							});
							break;
						}
					});
				});
				break;
			}
		}

		/// <summary>
		/// Only forwards to the base. DestroyAndHide and the SERVICES teardowns call it after
		/// Destroy(true).
		/// </summary>
		public override void OnHide()
		{
			base.OnHide();
		}

		/// <summary>
		/// Hides nothing by itself. Any hiding comes from the callback, for example Destroy with
		/// Controller.Hide.
		/// </summary>
		public virtual void Hide(double delay, System.Action callback)
		{
			Sequence(Tweener_Delay.Delay(this, delay), Tweener_Misc.Finish(this, ()=> {
				callback();
			}));
		}

		/// <summary>
		/// Follows OpenProcess, except that offline SERVICES reports false, so the only true result
		/// can come from Display or Authenticate. The delays are 1.2 for promotion, 1.46 for
		/// services, 0.83 for the purchase clear and 1.78 for restore.
		/// </summary>
		public virtual void LaunchProcess(EType type, System.Action<bool> callback, string message = "")
		{
			var step = this;

			switch (type)
			{
				case EType.PROMOTION:
				switch (Ad.State)
				{
					case Ad.EStatus.LOADED:
					callback(false);
					break;

					case Ad.EStatus.NONE:
					if (Internet.Status() == Internet.EStatus.OFF)
					{
						callback(false);
						break;
					}

					var state = controller.promotion;

					switch (state)
					{
						case Controller.EPromotion.YES:
						callback(false);
						break;

						default:

						Show(()=> {
							controller.Display((status)=> {
								callback(status);

								Hide(1.2, ()=> {
									Destroy(true);
									Controller.Hide();
								});
							});
						});
						break;
					}
					break;
				}
				break;

				case EType.SERVICES:
				if (Internet.Status() == Internet.EStatus.OFF)
				{
					callback(false);
					break;
				}

				if (Services.State() == false)
				{
					Show(()=> {
						Services.Authenticate((s, error)=> {
							callback(s);

							if (s == true)
							{
								Services.ShowAchievements(null);
							}
							else
							{
								string text;

								if (error == "")
								{
									text = "Gamecenter und Google Play Games Dienst anmelden. Erfolge werden bestätigt und vorherige Erfolge abgerufen";
								}
								else
								{
									text = error;
								}

								texts.process.text = text;
								texts.process.PlayEffect();
							}
						});
					});

					Hide(1.46, ()=> {
						Destroy(true);
						OnHide();
					});
				}
				else
				{
					Services.ShowLeaderboards(null);
					callback(false);
				}
				break;

				case EType.SHARE:
				Show(()=> {
					Sharer.Share(null, false, (status)=> {
						switch (status)
						{
							case Controller.EShare.CHOOSE:

							string text;

							if (string.IsNullOrEmpty(message) == false)
							{
								text = message;
							}
							else
							{
								text = "Bitte wähle eine Sprache aus";
							}

							displaySong.secondary.text = text;

							step.Show(()=> {
								step.Hide(3, ()=> {
									displaySong.secondary.text = "";
								});
							});
							break;
						}
					});
				});
				break;

				case EType.PURCHASE:
				WaitAndCall(0.83, ()=> {
					foreach (var val in controller.products)
					{
						val.result.text = "";
					}
				});

				Show(()=> {
					controller.Display((err, owned, sku)=> {
						switch (err)
						{
							case Controller.EPurchase.ERROR:
							break;

							case Controller.EPurchase.UNAVAILABLE:

							string text;

							if (string.IsNullOrEmpty(message) == false)
							{
								text = message;
							}
							else
							{
								text = "Bitte wähle ein Produkt aus";
							}

							displaySong.secondary.text = text;

							step.Show(()=> {
								step.Hide(3, ()=> {
									displaySong.secondary.text = "";
								});
							});

							foreach (var val in controller.products)
							{
								val.result.text = "";
							}
							break;
						}

						controller.Display((status)=> {
							Show(()=> {
								switch (status)
								{
									case Controller.EPurchase.RECEIPT:
									case Controller.EPurchase.OWNED:
									if (string.IsNullOrEmpty(sku) == false)
									{
										for (var i = 0; i < controller.products.Length; i++)
										{
											controller.products[i].result.text = ((string.Compare(controller.products[i].sku, sku, true) == 0) ? "Hinzugefügt <color=#FFB100>•</color>" : "");
										}
									}
									break;
								}

								Hide(15, ()=> {
									foreach (var val in controller.products)
									{
										val.result.text = "";
									}
								});
							});
						});
					});
				});
				break;

				case EType.PURCHASE_RESTORE:
				WaitAndCall(1.78, ()=> {
					Destroy(true);
					Controller.Hide();
				});

				Show(()=> {
					controller.Display((err, status)=> {
						switch (err)
						{
							case Controller.EPurchase.ERROR:
							callback(false);
							break;

							case Controller.EPurchase.UNAVAILABLE:
							callback(false);
							break;
						}

						switch (status)
						{
							case Controller.EPurchase.INITIALIZING:
							case Controller.EPurchase.RESTORING:
							Show(()=> {
								Platform.Hint.Show(Controller.Popup, 1, Controller.ProcessHintMessage(),new Hint.Info[1] {
									new Hint.Info()
									{
										message = Controller.RestoreProcessing,
										write = true
									}
								});
							});
							break;

							case Controller.EPurchase.RESTORED:
							Show(()=> {
								Platform.Hint.Show(Controller.Popup, 0, Controller.ProcessHintMessage(),new Hint.Info[2] {
									new Hint.Info()
									{
										message = Controller.RestoreComplete,
										write = true
									},
									new Hint.Info()
									{
										message = Controller.RestoreHint,
										write = false
									}
								});
							});
							break;
						}
					});
				});
				break;
			}
		}

		/// <summary>
		/// The background is created with Create(false) and the spinner with Create(true). The
		/// scale uses InOutSine, the rotation loops Yoyo, and APPLICATION is the hidden ad screen.
		/// </summary>
		public override bool __na996006ac399c44f1712e6db()
		{
			background.Create(false);
			background.SetFade(1.52f);

			background.Sequence(Tweener_Color.Fade(background, 1.44, 1.01));

			spinner.Create(true);
			spinner.SetFade(1.93f);
			spinner.SetScale(1.31f);
			spinner.SetRotation(0.98f);

			spinner.Spawn(
			spinner.Sequence(
			Tweener_Scale.Scale(spinner, 0.32f, 0.82f).SetEase(Ease.InOutSine)),

			spinner.Sequence(
			Tweener_Rotate.RotateBy(spinner, 1.23f, 0.25f, 1.21f, 1.97f),
			Tweener_Misc.Loops(spinner, LoopType.Yoyo)));

			displaySong.OnUpdateData();

			Ad.Hide(Ad.Screen.APPLICATION);
			return (false);
		}

		public override void OnShow()
		{
			base.OnShow();
		}

		public override void __naaccc365c7088a9b7041b4af()
		{
			base.OnShow();
		}

		/// <summary>
		/// Finish action of the fade-out overrides: destroys the popup with Destroy(true) and then
		/// runs OnHide.
		/// </summary>
		private void DestroyAndHide()
		{
			Destroy(true);
			OnHide();
		}

		/// <summary>
		/// Selects the operation in the entry methods. NONE matches no case anywhere, so passing it
		/// does nothing. DOWNLOAD is handled only by the Show overload that takes an int value, and
		/// LOADING only by that overload and RequestProcess.
		/// </summary>
		public enum EType
		{
			NONE = 0,
			PROMOTION = 1,
			SERVICES = 2,
			SHARE = 3,
			PURCHASE = 4,
			PURCHASE_RESTORE = 5,
			DOWNLOAD = 6,
			LOADING = 7
		}

		/// <summary>
		/// Serializable, so Unity saves it and shows it as a nested group in the inspector. process
		/// holds the status and error text that the entry methods write and the hide overrides
		/// destroy.
		/// </summary>
		[System.Serializable]
		public struct Texts
		{
			public Text process;
		}
	}
}
