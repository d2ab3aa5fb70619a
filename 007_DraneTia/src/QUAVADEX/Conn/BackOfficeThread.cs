/*
 * Runs BackOfficeWorker.UpdateData on a low-priority background thread. It runs once per
 * Scheduling interval, or sooner when SyncNow or a change of Scheduling signals the shared
 * ManualResetEvent. Start and Stop create and end the thread through m_IsRunning. Stop raises the
 * worker's cancel flag, wakes the thread and joins it, so the worker has been closed on that
 * thread before Stop returns.
 */
using System;
using System.Threading;

using Resco.Controls.MessageBox;

using QUAVADEX.BD;


namespace QUAVADEX.Conn
{
    public class BackOfficeThread
    {
        private Thread m_WorkerThread;
        private bool m_IsRunning;
        private TimeSpan m_Scheduling;

        private ManualResetEvent m_SyncEvent;
        private BackOfficeWorker m_BackWorker;

        public TimeSpan Scheduling
        {
            get { return m_Scheduling; }
            set 
            {
                // A zero interval becomes one hour. Setting the event wakes a waiting thread,
                // which runs UpdateData and then waits again using the new value.
                lock (m_Semaphore)
                    m_Scheduling = (value.TotalMilliseconds == 0) ? new TimeSpan(1, 0, 0) : value;
                
                m_SyncEvent.Set();
            }
        }


        public BackOfficeThread(TimeSpan time)
        {
            m_WorkerThread = null;
            m_IsRunning = false;
            m_SyncEvent = new ManualResetEvent(false);

            // This must follow the creation of m_SyncEvent, because the setter signals the event.
            // It also leaves the event set, so the first loop pass after Start runs UpdateData
            // without waiting.
            Scheduling = time;
            m_BackWorker = new BackOfficeWorker(this);
        }


        public void Start()
        {
            if ((!m_IsRunning) && (m_WorkerThread == null))
            {
                m_WorkerThread = new Thread(WorkerThread);
                m_WorkerThread.IsBackground = true;
                m_WorkerThread.Priority = ThreadPriority.BelowNormal;

                m_IsRunning = true;
                m_WorkerThread.Start();
            }
        }

        public void Stop()
        {
            if (m_IsRunning && (m_WorkerThread != null))
            {
                m_BackWorker.CancelEvt.Cancel = true;
                m_IsRunning = false;
                m_SyncEvent.Set();

                m_WorkerThread.Join();
                m_WorkerThread = null;
            }
        }

        public void SyncNow()
        {
            m_SyncEvent.Set();
        }


        #region Work in progress!
        private void WorkerThread()
        {
            while (m_IsRunning)
            {
                m_SyncEvent.WaitOne((int)m_Scheduling.TotalMilliseconds, false);
                if (!m_IsRunning)
                {
                    m_BackWorker.Close();
                    break;
                }

                // After UpdateData the event is reset. It is manual-reset and stays signalled
                // after WaitOne, so without the reset every later wait would return at once. A
                // SyncNow made while UpdateData runs is cleared by that reset.
                m_BackWorker.UpdateData();

                // Fazer o reset do sincronismo.
                m_SyncEvent.Reset();
            }
        }

        private object m_Semaphore = new object();

        #endregion
    }
}
