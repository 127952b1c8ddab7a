using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Telretor.Application;
using Telretor.Application.Entities;
using Button = Telretor.Entities.Button;

namespace Host
{
	/// <summary>
	/// The scene that a Unity build would load: the game's Controller and everything it references, made from the
	/// real classes. References are filled the way the editor would have them: each Node or component field gets a
	/// child object of its own, a field that names an enclosing object points at it, every Controller field points at
	/// the one Controller, and each [Serializable] class or struct field holds an instance. Then come the values that
	/// the scene file would hold, the pool prefabs and the button bindings, and last the root is activated so that
	/// Awake, OnEnable and Start run.
	/// </summary>
	public static class Scene
	{
		const int MaxDepth = 8;

		/// <summary>Lengths of the lists that the scene fills: the store's tabs, the wheel's slots, a store row's tiles.</summary>
		static readonly Dictionary<string, int> sizes = new Dictionary<string, int>
		{
			{ "Store.tabs", 3 },
			{ "DisplayWheel.adf", 8 },
			{ "DisplayStoreRow.aco", 4 },
		};

		/// <summary>The formats of the labels that show more than one value.</summary>
		static readonly Dictionary<string, string> formats = new Dictionary<string, string>
		{
			{ "DisplayStoreSeparator.count", "{0}/{1}" },
			{ "DisplayWheelCounter.aet", "{0}:{1}:{2}" },
			{ "DisplayPromotionCounter.zx", "{0}:{1}:{2}" },
			{ "Present.timerLabel", "{0}:{1}" },
			{ "DisplayMissions.title", "MISSION {0}" },
			{ "DisplayMissionsProgress.yz", "{0}/{1}" },
		};

		/// <summary>Parts that their screen creates by its state: the wheel's free-spin and ad layouts, the daily reward's
		/// close button (once the day is taken), the mission reward's close (once the reward is paid), a social button's
		/// hint (while its reward is unclaimed).</summary>
		static readonly HashSet<string> hidden = new HashSet<string> { "Wheel.action1", "Wheel.action2", "Wheel.image", "Promotion.close", "CurrencyMission.close", "Social.social" };

		/// <summary>Node fields that the scene fills with a subclass: the wheel's cooldown image is its counter, the days
		/// of the daily reward are its day elements.</summary>
		static readonly Dictionary<string, Type> kinds = new Dictionary<string, Type>
		{
			{ "Wheel.image", typeof(Telretor.Application.Misc.DisplayWheelCounter) },
			{ "Promotion.day1", typeof(Telretor.Application.Misc.DisplayPromotionElement) },
			{ "Promotion.day2", typeof(Telretor.Application.Misc.DisplayPromotionElement) },
			{ "Promotion.day3", typeof(Telretor.Application.Misc.DisplayPromotionElement) },
			{ "Promotion.day4", typeof(Telretor.Application.Misc.DisplayPromotionElement) },
			{ "Promotion.day5", typeof(Telretor.Application.Misc.DisplayPromotionElement) },
			{ "Promotion.day6", typeof(Telretor.Application.Misc.DisplayPromotionElement) },
			{ "Promotion.day7", typeof(Telretor.Application.Misc.DisplayPromotionElement) },
		};

		static Controller controller;
		static readonly List<(Component owner, string field, int index, Button button)> buttons = new List<(Component, string, int, Button)>();

		/// <summary>Builds the scene and starts it; returns the Controller.</summary>
		public static Controller Build()
		{
			PlayerLoop.Reset();
			buttons.Clear();

			GameObject root = new GameObject("Controller");
			root.SetActive(false);
			controller = root.AddComponent<Controller>();
			Wire(controller, controller, new Group(() => root.transform, null, null), 0);

			Configure(controller);
			Rewards(controller);
			Settings(controller);
			Action<Component> wire = c => Wire(c, c, new Group(() => c.transform, null, null), 1);
			Pools.Fill(controller, wire);
			Pools.Lists(controller, wire);
			Bind();

			root.SetActive(true);
			return controller;
		}

		/// <summary>Fills the serialized fields of target: the owner component itself or a container inside it.</summary>
		static void Wire(Component owner, object target, Group group, int depth, int index = -1)
		{
			foreach (FieldInfo field in Serialized(target.GetType()))
			{
				Type type = field.FieldType;
				object value = field.GetValue(target);
				if (value == null && sizes.TryGetValue(target.GetType().Name + "." + field.Name, out int size))
				{
					value = type.IsArray ? Array.CreateInstance(type.GetElementType(), size) : Activator.CreateInstance(type);
					for (int i = 0; !type.IsArray && i < size; i++)
					{
						((IList)value).Add(null);
					}
				}
				if (type.IsArray && value is Array array)
				{
					for (int i = 0; i < array.Length; i++)
					{
						array.SetValue(Fill(owner, type.GetElementType(), array.GetValue(i), field.Name + i, group, depth, i), i);
					}
					field.SetValue(target, array);
				}
				else if (type.IsGenericType && value is IList list)
				{
					for (int i = 0; i < list.Count; i++)
					{
						list[i] = Fill(owner, type.GetGenericArguments()[0], list[i], field.Name + i, group, depth, i);
					}
					field.SetValue(target, list);
				}
				else
				{
					field.SetValue(target, Fill(owner, type, value, field.Name, group, depth, index));
				}
			}
		}

		static object Fill(Component owner, Type type, object value, string name, Group group, int depth, int index)
		{
			if (type.IsAssignableFrom(typeof(Controller)) && typeof(Telretor.Controllers.Controller).IsAssignableFrom(type))
			{
				return controller;
			}
			if (kinds.TryGetValue(owner.GetType().Name + "." + name, out Type kind))
			{
				type = kind;
			}
			if (typeof(Component).IsAssignableFrom(type))
			{
				// A pool's prefab is not a child: Pools makes the prefabs.
				if (name == "prefab" || value is UnityEngine.Object existing && existing != null)
				{
					return value;
				}
				// A field typed as an enclosing object's class points at that object (Ball.character, Arch.parent).
				for (Transform t = owner.transform; t != null && type != typeof(Node) && type != typeof(Transform); t = t.parent)
				{
					Component enclosing = t.GetComponent(type);
					if (enclosing != null)
					{
						return enclosing;
					}
				}
				if (depth >= MaxDepth || type.IsAbstract || type == typeof(Animator) || type == typeof(Collider))
				{
					return null;
				}
				Transform parent = group.Get();
				GameObject child = new GameObject(Readable(name, type, parent));
				child.transform.SetParent(parent, false);
				// Screens, popups, a store tile's badges and the parts that a screen shows by its state start hidden, as the
				// scene holds them inactive; the rest is shown.
				child.SetActive(!typeof(Telretor.Interface.Window).IsAssignableFrom(type) && type != typeof(Telretor.Application.Misc.DisplayStoreElementState)
					&& !hidden.Contains(owner.GetType().Name + "." + name));
				Component component = type == typeof(Transform) ? child.transform : child.AddComponent(type);
				if (component is Button button)
				{
					buttons.Add((owner, name, index, button));
				}
				if (component is Telretor.Entities.Text text)
				{
					child.AddComponent<TMPro.TextMeshProUGUI>();
					formats.TryGetValue(owner.GetType().Name + "." + name, out text.format);
				}
				if (!(component is Transform))
				{
					Wire(component, component, new Group(() => child.transform, null, null), depth + 1);
				}
				return component;
			}
			if (IsContainer(type) && depth < MaxDepth)
			{
				if (value == null)
				{
					value = Activator.CreateInstance(type);
				}
				Wire(owner, value, new Group(group.Get, name, type), depth + 1, index);
			}
			return value;
		}

		/// <summary>The values the scene file holds beside the references.</summary>
		static void Configure(Controller c)
		{
			// Camera: main hangs under the camera parent, which Control moves down with the ball.
			c.hx.main.gameObject.AddComponent<Camera>();
			c.hx.main.transform.SetParent(c.hx.parent.transform, false);

			// Character: moved only by the velocity the game sets; its own collider, the ball's collider (on during
			// a bounce), the ball's renderer, the trail and the boost particles.
			Character character = c.hz;
			character.gameObject.AddComponent<Rigidbody>().useGravity = false;
			character.nz = character.gameObject.AddComponent<SphereCollider>();
			character.nw.collider = character.nw.gameObject.AddComponent<SphereCollider>();
			character.nw.gameObject.AddComponent<MeshRenderer>();
			character.nx.gameObject.AddComponent<TrailRenderer>();
			character.ny.gameObject.AddComponent<ParticleSystem>();

			// Control: a drag of a whole screen width turns the tower a full turn; at most 150 px count per frame.
			c.ia.maxDeltaInput = 150f;
			c.ia.dampingDetal = 0.002f;
			c.ia.powerInput = 360f;

			// Plate generator: plates per stage by level row (begin, easy, mid, hard), and the gap between plates.
			Telretor.Application.Generators.Plate plates = c.ic.tu.plate;
			plates.ub = 6f;
			plates.tz.levelSetting = new Telretor.Application.Generators.Plate.LevelSetting
			{
				beginCount = new List<int> { 2, 2, 2, 2, 2 },
				easyCount = new List<int> { 3, 4, 4, 5, 5 },
				midCount = new List<int> { 2, 4, 6, 6, 8 },
				hardCount = new List<int> { 1, 2, 3, 5, 6 },
			};

			// Each store tab's list sits in the tab's section, which the tab buttons switch.
			foreach (Telretor.Application.Screens.Store.Tab tab in c.ih.store.tabs)
			{
				tab.listview.transform.SetParent(tab.section.transform, false);
			}

			// The unlock popup's song visual holds the song title as a text child.
			GameObject songTitle = new GameObject("title");
			songTitle.transform.SetParent(c.ii.unlock.index.bbw.transform, false);
			songTitle.AddComponent<TMPro.TextMeshProUGUI>();
			songTitle.AddComponent<Telretor.Entities.Text>();

			// The retry screen holds the mission panel (its skip button hidden until offered) with the mission's
			// progress bar in it, so that a rebuilt panel shows the progress anew; the four notifications are named by kind.
			Telretor.Application.Misc.DisplayMissions missions = Part<Telretor.Application.Misc.DisplayMissions>(c.ih.finish.transform, "missions");
			missions.buttons.skip.gameObject.SetActive(false);
			Part<Telretor.Application.Misc.DisplayMissionsProgress>(missions.panel.transform, "missionsProgress");
			c.hy.notifications.iu.name = "notification.score";
			c.hy.notifications.iv.name = "notification.color";
			c.hy.notifications.iw.name = "notification.mission";
			c.hy.notifications.ix.name = "notification.endless";

			// Ten colour schemes, one per plate style (Generators.Plate.uq runs 0..9).
			c.ie.schemes = new Telretor.Application.Environment.Scheme[10];
			for (int i = 0; i < c.ie.schemes.Length; i++)
			{
				Color ball = Color.HSVToRGB(i / 10f, 0.8f, 1f);
				c.ie.schemes[i] = new Telretor.Application.Environment.Scheme
				{
					ball = ball,
					ballEmission = ball * 0.5f,
					collision = new Color(1f, 0.2f, 0.2f, 1f),
					trail = Color.HSVToRGB(i / 10f, 0.5f, 1f),
					effect = Color.HSVToRGB((i / 10f + 0.5f) % 1f, 0.6f, 1f),
				};
			}
		}

		/// <summary>
		/// The rewards' parts: the day numbers of the daily reward and its counter in the panel; on the game screen's
		/// main-menu group the wheel button, the daily-reward button (while a day is due), the free gift and the social
		/// buttons, each opening its network's page.
		/// </summary>
		static void Rewards(Controller c)
		{
			Telretor.Application.Screens.Promotion promotion = c.ih.promotion;
			Node[] days = { promotion.day1, promotion.day2, promotion.day3, promotion.day4, promotion.day5, promotion.day6, promotion.day7 };
			for (int i = 0; i < days.Length; i++)
			{
				((Telretor.Application.Misc.DisplayPromotionElement)days[i]).index = i + 1;
			}
			Part<Telretor.Application.Misc.DisplayPromotionCounter>(promotion.panel.transform, "counter");

			Transform menu = c.ih.game.bei.transform;
			Part<Telretor.Application.Misc.Buttons.Wheel>(menu, "wheel").onClick.AddListener(() => c.ChangeState(Controller.e.WHEEL));
			Part<Button>(menu, "promotion").onClick.AddListener(() =>
			{
				if (promotion.State()) c.ChangeState(Controller.e.PROMOTION);
			});
			Part<Telretor.Application.Misc.Buttons.Present>(menu, "present");
			Telretor.Application.Screens.More more = c.ih.more;
			foreach ((string name, Action open) in new (string, Action)[] { ("facebook", more.OpenFacebookPage), ("twitter", more.OnTwitter), ("instagram", more.OpenInstagramPage) })
			{
				Telretor.Application.Misc.Buttons.Social social = Part<Telretor.Application.Misc.Buttons.Social>(menu, name);
				social.storageName = "social." + name;
				social.onClick.AddListener(() => open());
			}
		}

		/// <summary>
		/// The settings' and the capture's parts: the switches' on/off labels; on the game screen's main-menu group the
		/// button that opens the settings; on the settings screen the cross-promotion button; on the retry screen (seen
		/// after a run) the button that hides it and opens the capture.
		/// </summary>
		static void Settings(Controller c)
		{
			Telretor.Application.Screens.More more = c.ih.more;
			foreach (Telretor.Application.Misc.Buttons.Switch s in new[] { more.buttons.sound, more.buttons.music, more.buttons.vibration })
			{
				s.enableText.SetText("on");
				s.disableText.SetText("off");
			}
			Part<Button>(c.ih.game.bei.transform, "settings").onClick.AddListener(() => c.ChangeState(Controller.e.MORE));
			Part<Telretor.Application.Misc.DisplayApplication>(more.transform, "application");
			Part<Button>(c.ih.finish.transform, "capture").onClick.AddListener(() =>
			{
				c.ih.finish.Hide();
				c.ChangeState(Controller.e.CAPTURE);
			});
		}

		/// <summary>A child object named name under parent holding a T, its references filled.</summary>
		static T Part<T>(Transform parent, string name) where T : Component
		{
			GameObject child = new GameObject(name);
			child.transform.SetParent(parent, false);
			T component = child.AddComponent<T>();
			Wire(component, component, new Group(() => child.transform, null, null), 1);
			return component;
		}

		/// <summary>
		/// Binds each button to the handler its name implies on the screen, popup or entity that holds it
		/// (close → OnClose, sound → OnSound ...), with the exceptions below; the store's tab buttons pass their tab.
		/// </summary>
		static readonly Dictionary<string, string> handlers = new Dictionary<string, string>
		{
			{ "Game.more", "ShowSetting" },
			{ "Game.noads", "OnAd" },
			{ "Pause.resume", "OnClose" },
			{ "Store.button", "OnSelectTab" },
		};

		static void Bind()
		{
			foreach ((Component owner, string field, int index, Button button) in buttons)
			{
				if (!handlers.TryGetValue(owner.GetType().Name + "." + field, out string name))
				{
					name = "On" + char.ToUpperInvariant(field[0]) + field.Substring(1);
				}
				Type[] parameters = index >= 0 ? new[] { typeof(int) } : Type.EmptyTypes;
				MethodInfo method = owner.GetType().GetMethod(name, BindingFlags.Public | BindingFlags.Instance, null, parameters, null);
				if (method == null)
				{
					continue;
				}
				object[] arguments = index >= 0 ? new object[] { index } : null;
				button.onClick.AddListener(() => method.Invoke(owner, arguments));
			}
		}

		/// <summary>Serialized fields as Unity picks them: public or [SerializeField], not static, not [NonSerialized].</summary>
		static IEnumerable<FieldInfo> Serialized(Type type)
		{
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
			{
				foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if ((field.IsPublic || field.IsDefined(typeof(SerializeField))) && !field.IsDefined(typeof(NonSerializedAttribute)) && !field.IsInitOnly)
					{
						yield return field;
					}
				}
			}
		}

		static bool IsContainer(Type type)
		{
			return type.IsDefined(typeof(SerializableAttribute), false) && !type.IsPrimitive && !type.IsEnum && type != typeof(string)
				&& (type.Assembly == typeof(Controller).Assembly);
		}

		/// <summary>An obfuscated field name (three letters or fewer, not a word) gives way to its type's name unless a
		/// sibling has that name.</summary>
		static string Readable(string name, Type type, Transform parent)
		{
			if (name.Length > 3 || name == "ad" || name == "bg" || name == "top")
			{
				return name;
			}
			string readable = char.ToLowerInvariant(type.Name[0]) + type.Name.Substring(1);
			return parent.Find(readable) == null ? readable : readable + "." + name;
		}

		/// <summary>Where new children go: a component's own object, or a grouping object made for a container
		/// (named after its field, or its type for an obfuscated field) only when something goes in it.</summary>
		class Group
		{
			readonly Func<Transform> outer;
			readonly string field;
			readonly Type type;
			Transform made;

			public Group(Func<Transform> outer, string field, Type type) { this.outer = outer; this.field = field; this.type = type; }

			public Transform Get()
			{
				if (field == null) return outer();
				if (made == null)
				{
					Transform parent = outer();
					made = new GameObject(Readable(field, type, parent)).transform;
					made.SetParent(parent, false);
				}
				return made;
			}
		}
	}
}
