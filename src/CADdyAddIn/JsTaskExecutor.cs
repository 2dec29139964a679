/*
 * Queues JavaScript snippets by priority and runs them on the form's UI thread from a single
 * background thread. Submit inserts each task into a list kept sorted by JsTaskComparer and then
 * signals HasTasks. Work waits for both HasTasks and IsReady, then drains the list from the front.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace CADdyAddIn
{
    /// <summary>
    /// Orders tasks by Priority ascending and then by Order ascending. Lower values run first, and
    /// tasks with equal priority run in submission order. For example, (priority 0, order 7) runs
    /// before (priority 1, order 5).
    /// </summary>
    public class JsTaskComparer : IComparer<JsTask>
    {
        public int Compare(JsTask x, JsTask y)
        {
            if (x.Priority > y.Priority)
            {
                return 1;
            }
            if (x.Priority < y.Priority)
            {
                return -1;
            }
            if (x.Priority == y.Priority && x.Order > y.Order)
            {
                return 1;
            }
            if (x.Priority == y.Priority && x.Order < y.Order)
            {
                return -1;
            }
            return 0;
        }
    }

    public class JsTask
    {
        private Action _action;
        private int _priority;
        private int _order;

        public int Priority { get { return _priority; } }
        public int Order { get { return _order; } }

        public JsTask(Action action, int priority, int order)
        {
            _action = action;
            _priority = priority;
            _order = order;
        }

        public void Run()
        {
            _action();
        }
    }

    public class JsTaskExecutor
    {
        private CadenasFinditForm _form;
        private int _order;
        private List<JsTask> _tasks;
        private Thread _thread;

        public JsTaskExecutor(CadenasFinditForm form)
        {
            _form = form;
            _order = 0;
            _tasks = new List<JsTask>();
            // The thread is a background thread, so it does not keep the process alive after the
            // main threads exit.
            _thread = new Thread(Work);
            _thread.IsBackground = true;
            _thread.Start();
        }

        public void Submit(string script, int priority)
        {
             // Each submission gets the next sequence number, which breaks ties between tasks of
             // equal priority.
             _tasks.LockedAdd(new JsTask(() => { _form.WebView.ExecuteScriptAsync(script); }, priority, _order++), new JsTaskComparer());
             _form.HasTasks.Set();
        }

        private void Work()
        {
            while (true)
            {
                _form.HasTasks.WaitOne();
                _form.IsReady.WaitOne();
                // HasTasks is reset before draining. A Submit that arrives during the drain sets
                // it again, so the outer loop runs once more.
                _form.HasTasks.Reset();
                while (_tasks.Count > 0)
                {
                    JsTask task = _tasks.LockedTake(0);
                    // Invoke marshals the task onto the form's thread and blocks until it returns.
                    // The ExecuteScriptAsync call inside it is not awaited.
                    _form.Invoke(new Action(task.Run));
                }
            }
        }
    }
}
