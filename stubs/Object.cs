/*
 * Stand-in for the Unity engine (not Unity itself): the object model the scripts call. Object,
 * GameObject, Component, Behaviour, MonoBehaviour and Transform, with only the members the scripts
 * use. The frames, messages and scene loads that drive them are in Host.cs.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		[NonSerialized] internal bool destruido;
		string nome = string.Empty;

		public virtual string name { get { return nome; } set { nome = value; } }

		// A destroyed object compares equal to null, as in the engine.
		public static bool operator ==(Object a, Object b)
		{
			bool aNulo = a is null || a.destruido;
			bool bNulo = b is null || b.destruido;
			if (aNulo || bNulo) return aNulo && bNulo;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public static implicit operator bool(Object o) { return !(o is null) && !o.destruido; }

		public override bool Equals(object o) { return o is Object obj ? this == obj : o == null && destruido; }

		public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }

		/// <summary>
		/// Only a script's public fields are copied here, while Unity's Instantiate also copies
		/// private fields marked SerializeField. An Object that is neither a GameObject nor a
		/// component comes back as a new instance of its type made by its parameterless
		/// constructor, not as a clone.
		/// </summary>
		public static T Instantiate<T>(T original) where T : Object { return (T)Host.Instancia(original); }

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			T copia = Instantiate(original);
			Transform t = (copia as GameObject)?.transform ?? (copia as Component)?.transform;
			t.position = position;
			t.rotation = rotation;
			return copia;
		}

		public static void Destroy(Object obj) { Host.Destroi(obj); }

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			go.transform.root.gameObject.mantido = true;
		}

		public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }

		public static Object FindObjectOfType(Type type)
		{
			foreach (GameObject go in Host.NaCena())
				foreach (Component c in go.componentes)
					if (type.IsInstanceOfType(c)) return c;
			return null;
		}
	}

	public sealed class GameObject : Object
	{
		[NonSerialized] internal List<Component> componentes = new List<Component>();
		[NonSerialized] internal bool mantido;
		[NonSerialized] internal bool prefab;
		[NonSerialized] internal bool ativo = true;

		/// <summary>
		/// Any string is accepted as a tag here; Unity throws when a tag is set that is not defined
		/// in its tag list.
		/// </summary>
		public string tag = "Untagged";
		public int layer;

		public GameObject(string name)
		{
			this.name = name;
			componentes.Add(new Transform { gameObject = this });
			Host.objetos.Add(this);
		}

		public Transform transform { get { return (Transform)componentes[0]; } }
		public bool activeSelf { get { return ativo; } }

		public bool activeInHierarchy
		{
			get { return ativo && (transform.parent is null || transform.parent.gameObject.activeInHierarchy); }
		}

		/// <summary>
		/// Only a change to active sends messages here: deactivating sends no OnDisable, unlike
		/// Unity.
		/// </summary>
		public void SetActive(bool value)
		{
			bool antes = activeInHierarchy;
			ativo = value;
			if (!antes && activeInHierarchy) Host.Ativa(this);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			Component c = Host.NovoComponente(type, this);
			if (activeInHierarchy) Host.Acorda(c);
			return c;
		}

		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }

		public Component GetComponent(Type type)
		{
			return componentes.Find(c => type.IsInstanceOfType(c));
		}

		public Component GetComponent(string type)
		{
			return componentes.Find(c => c.GetType().Name == type);
		}

		public T[] GetComponents<T>() { return componentes.OfType<T>().ToArray(); }

		public T GetComponentInChildren<T>()
		{
			T achado = GetComponent<T>();
			if (achado != null) return achado;
			foreach (Transform filho in transform.filhos)
			{
				if (!filho.gameObject.ativo) continue;
				achado = filho.gameObject.GetComponentInChildren<T>();
				if (achado != null) return achado;
			}
			return default(T);
		}

		public T GetComponentInParent<T>()
		{
			for (Transform t = transform; !(t is null); t = t.parent)
			{
				T achado = t.gameObject.GetComponent<T>();
				if (achado != null) return achado;
			}
			return default(T);
		}

		public static GameObject Find(string name)
		{
			foreach (GameObject go in Host.NaCena())
				if (go.name == name) return go;
			return null;
		}

		/// <summary>
		/// A tag that is not defined gives null in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindWithTag(string tag)
		{
			foreach (GameObject go in Host.NaCena())
				if (go.tag == tag) return go;
			return null;
		}

		public static GameObject FindGameObjectWithTag(string tag) { return FindWithTag(tag); }
	}

	public class Component : Object
	{
		[NonSerialized] internal GameObject dono;
		[NonSerialized] internal int ordem;

		public GameObject gameObject { get { return dono; } internal set { dono = value; } }
		public Transform transform { get { return dono.transform; } }
		public string tag { get { return dono.tag; } set { dono.tag = value; } }
		public override string name { get { return dono.name; } set { dono.name = value; } }

		public T GetComponent<T>() { return dono.GetComponent<T>(); }
		public Component GetComponent(string type) { return dono.GetComponent(type); }
		public T GetComponentInChildren<T>() { return dono.GetComponentInChildren<T>(); }
		public T GetComponentInParent<T>() { return dono.GetComponentInParent<T>(); }
	}

	public class Behaviour : Component
	{
		bool habilitado = true;

		/// <summary>
		/// Setting false sends no OnDisable here, while Unity sends it.
		/// </summary>
		public bool enabled
		{
			get { return habilitado; }
			set
			{
				bool antes = habilitado;
				habilitado = value;
				if (!antes && value && this is MonoBehaviour mb && mb.acordado && dono.activeInHierarchy)
					Host.Envia(mb, "OnEnable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		[NonSerialized] internal bool acordado;
		[NonSerialized] internal bool iniciado;

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Host.Agenda(this, methodName, time, repeatRate);
		}
	}

	public class Transform : Component
	{
		Vector3 posicao;
		Vector3 angulos;
		Vector3 escala = new Vector3(1, 1, 1);
		[NonSerialized] Transform pai;
		[NonSerialized] internal List<Transform> filhos = new List<Transform>();

		// Positions are world positions; a parent's move does not carry its children along.
		public Vector3 position { get { return posicao; } set { posicao = value; } }
		public Vector3 localScale { get { return escala; } set { escala = value; } }
		public Vector3 eulerAngles { get { return angulos; } set { angulos = value; } }
		public Quaternion rotation { get { return Quaternion.Euler(angulos); } set { angulos = value.eulerAngles; } }
		public Vector3 up { get { return rotation * Vector3.up; } }
		public Transform root { get { return pai is null ? this : pai.root; } }

		public Transform parent
		{
			get { return pai; }
			set
			{
				if (!(pai is null)) pai.filhos.Remove(this);
				pai = value;
				if (!(pai is null)) pai.filhos.Add(this);
			}
		}

		// Moves along the object's own axes.
		public void Translate(Vector3 translation) { posicao = posicao + rotation * translation; }
	}
}
