/*
 * Drives a single progress window shared by the whole program through static state. start creates
 * and shows the window only when none is displayed, and returns true just for that caller. set and
 * set_title store their values in the shared fields under the mutex, then invoke the window's
 * update method on its own thread. end hides and closes the window. Calls made while no window
 * exists, or after it has been destroyed, throw inside the try blocks and are ignored.
 */
using System;
using System.Windows.Forms;
using System.Threading;

class ProgressThread
{
    public static bool progress_displayed = false;
    public static Mutex mutex = new Mutex();
    public static int maximum;
    public static int value;
    public static string title = "";
    public static bool hide_progress = false;
    static MineVan.Progress progress = null;

    public static void end()
    {
        // The flag is cleared before closing, so a later start builds a new window even if closing
        // fails.
        progress_displayed = false;
		// if control has been destroyed / thread no longer running - do nothing
        try
        {
            // if control has been destroyed - do nothing (catch exception)
            progress.Invoke(new MethodInvoker(progress.Hide));

            // if control has been destroyed - do nothing (catch exception)
            progress.Invoke(new MethodInvoker(progress.Close));
        }
        catch { }
    }

    public static void set_title(string str)
    {
		// if control has been destroyed / thread no longer running - do nothing
        try
        {
            mutex.WaitOne();
            title = str;
            mutex.ReleaseMutex();
            // if control has been destroyed - do nothing (catch exception)
            progress.Invoke(new MethodInvoker(progress.set_title));
        }
        catch { }
    }

    public static void set(int i, int max)
    {
		// if control has been destroyed / thread no longer running - do nothing
        try
        {
            mutex.WaitOne();
            value = i;
            maximum = max;
            mutex.ReleaseMutex();
            // if control has been destroyed - do nothing (catch exception)
            progress.Invoke(new MethodInvoker(progress.set_progress));
        }
        catch { }
    }

    static void start2()
    {
        progress.Show();
        Application.DoEvents();
    }

    public static bool start(string str)
    {
        bool make_progress = false;
        if (progress_displayed == false)
        {
            progress_displayed = true;
            make_progress = true;
            progress = new MineVan.Progress(str);
            start2();
        }
        return make_progress;
    }
}
