// Stands in for UnityEngine.Coroutine: a running coroutine of a MonoBehaviour. It holds the stack
// of nested IEnumerators and what the top one waits for; the frame loop (Host) steps it.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour m_Owner;
        internal readonly IEnumerator m_Routine;
        internal readonly Stack<IEnumerator> m_Stack = new Stack<IEnumerator>();
        internal object m_Wait;
        internal int m_WaitFrame;
        internal double m_WaitUntil;
        internal bool m_Done;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            m_Owner = owner;
            m_Routine = routine;
            m_Stack.Push(routine);
        }

        // Runs until the next yield that waits, or the end.
        internal void Advance()
        {
            while (!m_Done)
            {
                IEnumerator top = m_Stack.Peek();
                bool moved;
                try
                {
                    moved = top.MoveNext();
                }
                catch (System.Exception e)
                {
                    Debug.LogException(e);
                    m_Done = true;
                    return;
                }
                if (m_Done) return;
                if (!moved)
                {
                    m_Stack.Pop();
                    if (m_Stack.Count > 0) continue;
                    m_Done = true;
                    Host.ResumeWaiters(this);
                    return;
                }
                object y = top.Current;
                if (y is IEnumerator)
                {
                    m_Stack.Push((IEnumerator)y);
                    continue;
                }
                m_Wait = y;
                m_WaitFrame = Time.frameCount;
                if (y is WaitForSeconds) m_WaitUntil = Time.s_Time + ((WaitForSeconds)y).m_Seconds;
                return;
            }
        }

        // Whether the wait is over in this phase of the frame (endOfFrame: the WaitForEndOfFrame phase).
        internal bool Ready(bool endOfFrame)
        {
            if (m_Wait is WaitForEndOfFrame) return endOfFrame;
            if (endOfFrame) return false;
            if (m_Wait is Coroutine) return ((Coroutine)m_Wait).m_Done;
            if (m_Wait is WaitForSeconds) return Time.frameCount > m_WaitFrame && Time.s_Time >= m_WaitUntil - 1e-6;
            return Time.frameCount > m_WaitFrame;
        }
    }
}
