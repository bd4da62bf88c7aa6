/*
 * Wraps the shared progress window so that only the instance which actually opened it updates and
 * closes it; an instance created while a window is already shown, or while windows are hidden,
 * does nothing. The finalizer ends the window if end was never called.
 */
using System.Windows.Forms;
using Microsoft.Win32;

class ProgressLocal
{
    bool progress_started;
    bool set_used;

    public ProgressLocal(string title)
    {
        if (ProgressThread.hide_progress ||
            Global.HideWindows())
            return;
        if (ProgressThread.start(title))
            progress_started = true;
    }

    public void set_title(string str)
    {
        if (progress_started)
            ProgressThread.set_title(str);
    }

    public void set(int i, int max)
    {
        if (progress_started)
        {
            set_used = true;
            ProgressThread.set(i, max);
        }
    }

    public void end()
    {
        if (progress_started)
        {
            if (set_used)
                ProgressThread.set(100, 100);
            ProgressThread.end();
            progress_started = false;
        }
    }

    ~ProgressLocal()
    {
        end();
    }
}
