// Stand-in for the Unity engine, which can't be had here: only the members that the project calls,
// and a frame loop (Engine) that runs Awake, Start, Update and LateUpdate as the engine does.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool m_bAwoken;
		internal bool m_bStarted;

		// Calls the script's own Awake, Start, Update or LateUpdate, private ones included.
		internal void Call(string strMethod)
		{
			for (Type type = GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
			{
				MethodInfo method = type.GetMethod(strMethod, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				if (method != null)
				{
					method.Invoke(this, null);
					return;
				}
			}
		}
	}

	public class Transform : Component
	{
		public Vector3 localPosition;
	}

	public class GameObject : Object
	{
		private bool m_bActive = true;
		internal readonly List<Component> m_Components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			Engine.m_Objects.Add(this);
			AddComponent(typeof(Transform));
		}

		public Transform transform
		{
			get { return (Transform)m_Components[0]; }
		}

		public bool activeSelf
		{
			get { return m_bActive; }
		}

		public void SetActive(bool value)
		{
			m_bActive = value;
			if (value)
			{
				foreach (Component component in m_Components.ToArray())
				{
					Awake(component);
				}
			}
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)m_Components.Find(component => component is T);
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		private Component AddComponent(Type type)
		{
			Component component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			component.name = name;
			m_Components.Add(component);
			if (m_bActive)
			{
				Awake(component);
			}
			return component;
		}

		private static void Awake(Component component)
		{
			MonoBehaviour behaviour = component as MonoBehaviour;
			if (behaviour != null && !behaviour.m_bAwoken)
			{
				behaviour.m_bAwoken = true;
				behaviour.Call("Awake");
			}
		}
	}

	/// <summary>
	/// The stand-in's own driver, in place of the engine's player loop: a new scene starts with no
	/// objects, and each RunFrame is one frame of frameTime seconds.
	/// </summary>
	public static class Engine
	{
		public const float frameTime = 1f / 60f;

		internal static readonly List<GameObject> m_Objects = new List<GameObject>();

		public static void NewScene()
		{
			m_Objects.Clear();
		}

		public static void RunFrame()
		{
			foreach (string strMethod in new[] { "Start", "Update", "LateUpdate" })
			{
				foreach (GameObject go in m_Objects.ToArray())
				{
					foreach (MonoBehaviour behaviour in go.m_Components.FindAll(component => component is MonoBehaviour))
					{
						if (!go.activeSelf || !behaviour.enabled)
						{
							continue;
						}
						// Start runs once, before a component's first Update; Update and LateUpdate
						// wait for it.
						bool bStart = strMethod == "Start";
						if (bStart != behaviour.m_bStarted)
						{
							behaviour.m_bStarted = true;
							behaviour.Call(strMethod);
						}
					}
				}
			}
		}
	}
}
