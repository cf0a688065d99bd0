// Stand-in for the Unity engine: MonoBehaviour (Invoke by name, coroutines) and the yield
// instructions; the frame driver in Host.cs runs them.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal bool m_awoken, m_started, m_enableSent;

		internal override void OnCloned()
		{
			m_awoken = m_started = m_enableSent = false;
			m_destroyed = false;
		}

		public void Invoke(string methodName, float time) { Host.s_invokes.Add(new Host.PendingInvoke(this, methodName, Time.time + time)); }

		public Coroutine StartCoroutine(IEnumerator routine) { return Start(routine, null); }
		public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
		public Coroutine StartCoroutine(string methodName, object value)
		{
			Messages.Call(this, methodName, value, value != null, out object result);
			// A result that is not an IEnumerator throws an ArgumentException in this stub,
			// whereas Unity logs this message as an error and does not throw.
			if (!(result is IEnumerator e)) throw new ArgumentException("Coroutine '" + methodName + "' couldn't be started!");
			return Start(e, methodName);
		}
		Coroutine Start(IEnumerator routine, string name)
		{
			Coroutine c = new Coroutine(this, routine, name);
			Host.s_coroutines.Add(c);
			c.Step();
			return c;
		}

	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float m_seconds;
		public WaitForSeconds(float seconds) { m_seconds = seconds; }
	}

	// A running coroutine: nested IEnumerators run in place; waits on null (next frame),
	// WaitForSeconds (scaled time), WWW (until done) or another Coroutine (until it ends).
	public sealed class Coroutine : YieldInstruction
	{
		internal readonly MonoBehaviour m_owner;
		internal readonly string m_name;
		internal bool m_done;
		readonly Stack<IEnumerator> m_stack = new Stack<IEnumerator>();
		object m_wait;
		float m_resumeAt;
		int m_yieldFrame;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine, string name)
		{
			m_owner = owner;
			m_name = name;
			m_stack.Push(routine);
		}

		internal bool Ready()
		{
			if (m_done) return false;
			if (Time.frameCount <= m_yieldFrame) return false;
			if (m_wait is WaitForSeconds) return Time.time >= m_resumeAt;
			if (m_wait is WWW www) return www.isDone;
			if (m_wait is Coroutine c) return c.m_done;
			return true;
		}

		internal void Step()
		{
			while (!m_done)
			{
				if (m_stack.Count == 0) { m_done = true; return; }
				IEnumerator top = m_stack.Peek();
				if (!top.MoveNext()) { m_stack.Pop(); continue; }
				object cur = top.Current;
				if (cur is IEnumerator nested) { m_stack.Push(nested); continue; }
				m_wait = cur;
				m_yieldFrame = Time.frameCount;
				if (cur is WaitForSeconds w) m_resumeAt = Time.time + w.m_seconds;
				return;
			}
		}
	}
}
