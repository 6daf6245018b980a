/*
 * Stand-in for the Unity engine (not Unity itself): the host's face, which the example and the
 * tests drive, and the player loop behind the scripts. A frame is 0.1 s: Start for components
 * awake before the frame, the input the host hands in, Update, due InvokeRepeating calls, OnGUI,
 * then the frame's Destroy calls and scene load. Awake runs when a component's object is first
 * active, OnEnable on each activation; while SceneManager.sceneLoaded builds a scene, both wait
 * until the scene is built. There is no renderer and no physics engine: contacts are delivered by
 * Collide.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static class Host
	{
		public const float frameTime = 0.1f;

		internal static List<GameObject> objetos = new List<GameObject>();
		static int contador;
		static bool construindo;
		static string cenaPendente;
		static List<Object> aDestruir = new List<Object>();
		static List<Agendado> agendados = new List<Agendado>();
		internal static HashSet<KeyCode> apertadas = new HashSet<KeyCode>();
		internal static HashSet<KeyCode> descidas = new HashSet<KeyCode>();
		internal static string cliqueGui;
		internal static string cenaAtiva = string.Empty;

		/// <summary>What OnGUI drew in the last frame: "box" and "button LABEL".</summary>
		public static List<string> gui = new List<string>();
		/// <summary>Exceptions thrown by the scripts' messages; the engine logs them and goes on.</summary>
		public static List<Exception> exceptions = new List<Exception>();
		/// <summary>Set by Application.Quit.</summary>
		public static bool quit;

		class Agendado { public MonoBehaviour alvo; public string metodo; public float quando; public float intervalo; }

		/// <summary>Active objects of the scene and of DontDestroyOnLoad, in the order they were made.</summary>
		public static IEnumerable<GameObject> NaCena()
		{
			return objetos.Where(go => !go.destruido && !Raiz(go).prefab && go.activeInHierarchy).ToList();
		}

		/// <summary>Keeps an object and its children out of the scene, as a prefab that scripts instantiate.</summary>
		public static void Prefab(GameObject go) { go.prefab = true; }

		public static void Press(KeyCode key) { if (apertadas.Add(key)) descidas.Add(key); }

		public static void Release(KeyCode key) { apertadas.Remove(key); descidas.Remove(key); }

		/// <summary>The next frame's GUI.Button with this label returns true.</summary>
		public static void ClickGui(string label) { cliqueGui = label; }

		/// <summary>A contact between two objects: OnTriggerEnter2D when either collider is a trigger, else OnCollisionEnter2D.</summary>
		public static void Collide(GameObject a, GameObject b)
		{
			Collider2D ca = a.GetComponent<Collider2D>(), cb = b.GetComponent<Collider2D>();
			if ((!(ca is null) && ca.isTrigger) || (!(cb is null) && cb.isTrigger))
			{
				EnviaATodos(a, "OnTriggerEnter2D", cb);
				EnviaATodos(b, "OnTriggerEnter2D", ca);
			}
			else
			{
				EnviaATodos(a, "OnCollisionEnter2D", new Collision2D(b));
				EnviaATodos(b, "OnCollisionEnter2D", new Collision2D(a));
			}
		}

		/// <summary>Destroys every object and clears time, input and the pending work.</summary>
		public static void Reset()
		{
			foreach (GameObject go in objetos.ToList()) Marca(go);
			objetos.Clear();
			aDestruir.Clear();
			agendados.Clear();
			apertadas.Clear();
			descidas.Clear();
			gui.Clear();
			exceptions.Clear();
			cenaPendente = null;
			cliqueGui = null;
			cenaAtiva = string.Empty;
			quit = false;
			Time.time = 0;
		}

		/// <summary>One frame; input the host receives in it (a click, a contact) is handled after Start, before Update.</summary>
		public static void Frame(Action input = null)
		{
			Time.deltaTime = frameTime;
			Time.time += frameTime;
			List<MonoBehaviour> vivos = Comportamentos();
			foreach (MonoBehaviour mb in vivos)
				if (mb.acordado && !mb.iniciado && Rodando(mb))
				{
					mb.iniciado = true;
					Envia(mb, "Start");
				}
			try { input?.Invoke(); }
			catch (Exception e) { Registra(e is TargetInvocationException ? e.InnerException : e); }
			foreach (MonoBehaviour mb in vivos)
				if (mb.iniciado && Rodando(mb)) Envia(mb, "Update");
			foreach (Agendado a in agendados.ToList())
				if (a.quando <= Time.time + 0.0001f && Rodando(a.alvo))
				{
					a.quando += a.intervalo;
					Envia(a.alvo, a.metodo);
				}
			gui.Clear();
			foreach (MonoBehaviour mb in vivos)
				if (mb.iniciado && Rodando(mb)) Envia(mb, "OnGUI");
			cliqueGui = null;
			descidas.Clear();
			foreach (Object o in aDestruir.ToList()) Remove(o);
			aDestruir.Clear();
			if (cenaPendente != null)
			{
				string cena = cenaPendente;
				cenaPendente = null;
				Carrega(cena);
			}
		}

		internal static void PedeCena(string nome) { cenaPendente = nome; }

		static void Carrega(string nome)
		{
			foreach (GameObject go in objetos.ToList())
				if (!Raiz(go).mantido) Marca(go);
			objetos.RemoveAll(go => go.destruido);
			agendados.RemoveAll(a => a.alvo.destruido);
			cenaAtiva = nome;
			construindo = true;
			try { SceneManager.Carregada(new Scene(nome)); }
			catch (Exception e) { Registra(e); }
			finally { construindo = false; }
			foreach (GameObject go in objetos.ToList())
				if (!go.destruido && !Raiz(go).prefab && go.activeInHierarchy)
					foreach (Component c in go.componentes.ToList())
						if (go.activeInHierarchy) Acorda(c);
		}

		static GameObject Raiz(GameObject go) { return go.transform.root.gameObject; }

		static bool Rodando(MonoBehaviour mb)
		{
			return !mb.destruido && mb.enabled && !Raiz(mb.gameObject).prefab && mb.gameObject.activeInHierarchy;
		}

		static List<MonoBehaviour> Comportamentos()
		{
			return objetos.Where(go => !go.destruido).SelectMany(go => go.componentes).OfType<MonoBehaviour>()
				.OrderBy(mb => mb.ordem).ToList();
		}

		internal static Component NovoComponente(Type tipo, GameObject go)
		{
			Component c = (Component)Activator.CreateInstance(tipo);
			c.gameObject = go;
			c.ordem = ++contador;
			go.componentes.Add(c);
			// Public List and array fields left null are empty, as the engine's serializer leaves them.
			foreach (FieldInfo f in tipo.GetFields(BindingFlags.Public | BindingFlags.Instance))
			{
				if (f.GetValue(c) != null || f.IsInitOnly) continue;
				if (f.FieldType.IsArray) f.SetValue(c, Array.CreateInstance(f.FieldType.GetElementType(), 0));
				else if (f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(List<>))
					f.SetValue(c, Activator.CreateInstance(f.FieldType));
			}
			return c;
		}

		// Awake, then OnEnable, for a component whose object has just become active.
		internal static void Acorda(Component c)
		{
			if (construindo || Raiz(c.gameObject).prefab || !(c is MonoBehaviour mb) || mb.acordado) return;
			mb.acordado = true;
			Envia(mb, "Awake");
			if (mb.enabled && mb.gameObject.activeInHierarchy) Envia(mb, "OnEnable");
		}

		internal static void Ativa(GameObject go)
		{
			if (construindo || Raiz(go).prefab) return;
			foreach (Component c in go.componentes.ToList())
			{
				if (!go.activeInHierarchy) return;
				if (c is MonoBehaviour mb && mb.acordado) { if (mb.enabled) Envia(mb, "OnEnable"); }
				else Acorda(c);
			}
			foreach (Transform filho in go.transform.filhos.ToList())
				if (filho.gameObject.activeSelf) Ativa(filho.gameObject);
		}

		internal static void Agenda(MonoBehaviour mb, string metodo, float tempo, float intervalo)
		{
			agendados.Add(new Agendado { alvo = mb, metodo = metodo, quando = Time.time + tempo, intervalo = intervalo });
		}

		internal static void Destroi(Object o)
		{
			if (!(o is null) && !o.destruido) aDestruir.Add(o);
		}

		static void Remove(Object o)
		{
			if (o.destruido) return;
			if (o is GameObject go)
			{
				go.transform.parent = null;
				Marca(go);
				objetos.RemoveAll(x => x.destruido);
			}
			else if (o is Component c)
			{
				c.gameObject.componentes.Remove(c);
				o.destruido = true;
			}
			else o.destruido = true;
			agendados.RemoveAll(a => a.alvo.destruido);
		}

		static void Marca(GameObject go)
		{
			go.destruido = true;
			foreach (Component c in go.componentes) c.destruido = true;
			foreach (Transform filho in go.transform.filhos) Marca(filho.gameObject);
		}

		// Calls a message on a script, public or private; a script's exception is logged and the frame goes on.
		internal static void Envia(MonoBehaviour mb, string mensagem, params object[] args)
		{
			for (Type t = mb.GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				MethodInfo m = t.GetMethod(mensagem, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
				if (m == null) continue;
				try { m.Invoke(mb, m.GetParameters().Length == 0 ? null : args); }
				catch (TargetInvocationException e) { Registra(e.InnerException); }
				return;
			}
		}

		static void EnviaATodos(GameObject go, string mensagem, object arg)
		{
			foreach (MonoBehaviour mb in go.componentes.OfType<MonoBehaviour>().ToList()) Envia(mb, mensagem, arg);
		}

		static void Registra(Exception e)
		{
			exceptions.Add(e);
			Debug.LogException(e);
		}

		// Instantiate: copies the whole tree; fields that point inside it point to the copies.
		internal static Object Instancia(Object original)
		{
			GameObject go = original as GameObject ?? (original as Component)?.gameObject;
			if (go is null) return (Object)Activator.CreateInstance(original.GetType(), true);
			var mapa = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			GameObject copia = Copia(go, mapa);
			foreach (KeyValuePair<object, object> par in mapa.ToList())
				if (par.Key is Component c && !(c is Transform)) CopiaCampos(c, (Component)par.Value, mapa);
			if (copia.activeInHierarchy) Ativa(copia);
			return (Object)mapa[original];
		}

		static GameObject Copia(GameObject go, Dictionary<object, object> mapa)
		{
			GameObject copia = new GameObject(mapa.Count == 0 ? go.name + "(Clone)" : go.name);
			copia.tag = go.tag;
			copia.layer = go.layer;
			copia.ativo = go.ativo;
			copia.transform.position = go.transform.position;
			copia.transform.eulerAngles = go.transform.eulerAngles;
			copia.transform.localScale = go.transform.localScale;
			mapa[go] = copia;
			mapa[go.transform] = copia.transform;
			foreach (Component c in go.componentes)
				if (!(c is Transform)) mapa[c] = NovoComponente(c.GetType(), copia);
			foreach (Transform filho in go.transform.filhos)
				Copia(filho.gameObject, mapa).transform.parent = copia.transform;
			return copia;
		}

		// A script's public fields are copied; the stand-in's own components copy all their data.
		static void CopiaCampos(Component de, Component para, Dictionary<object, object> mapa)
		{
			for (Type t = de.GetType(); t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly))
				{
					bool doMotor = t.Assembly == typeof(Host).Assembly;
					if (f.IsDefined(typeof(NonSerializedAttribute), false) || f.IsInitOnly || (!doMotor && !f.IsPublic)) continue;
					f.SetValue(para, Mapeia(f.GetValue(de), mapa));
				}
		}

		static object Mapeia(object valor, Dictionary<object, object> mapa)
		{
			if (valor == null) return null;
			if (mapa.TryGetValue(valor, out object copia)) return copia;
			if (valor is Array a)
			{
				Array novo = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) novo.SetValue(Mapeia(a.GetValue(i), mapa), i);
				return novo;
			}
			if (valor is IList lista && valor.GetType().IsGenericType)
			{
				IList nova = (IList)Activator.CreateInstance(valor.GetType());
				foreach (object item in lista) nova.Add(Mapeia(item, mapa));
				return nova;
			}
			return valor;
		}
	}
}
