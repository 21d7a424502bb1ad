using System;

using System.Drawing;
using System.Windows.Forms;
using System.Threading;



namespace PRIRORA.Controls
{
  /// <summary>
  /// Shows the loading theme form on its own thread.
  /// </summary>
  /// 
  public static class LoadTheme
  {
    #region 2. Metods

    public static void ShowLoad(string pathBefore, string pathAfter)
    {
      // Each bitmap is loaded only once, so later calls keep the first images whatever paths they
      // pass.
      if (LoadTheme.Before == null)
      {
        LoadTheme.Before = new Bitmap(pathBefore);
      }
      if (LoadTheme.After == null)
      {
        LoadTheme.After = new Bitmap(pathAfter);
      }

      // Thread moves.
      if (LoadTheme.thread != null)
      {
        return;
      }
      LoadTheme.ready.Reset();
      LoadTheme.thread = new Thread(new ThreadStart(ShowThread));
      // Background, so the loading thread never keeps the process alive.
      LoadTheme.thread.IsBackground = true;
      LoadTheme.thread.Start();

      // For SLATE
      if (!Tools.IsWindowsCe())
      {
        // This wait gives the new thread time to create the form.
        System.Threading.Thread.Sleep(1000);
      }
    }

    /// <summary>
    /// Call function of Invoke.
    /// </summary> 
    public delegate void DgClose();

    /// <summary>
    /// Close form.
    /// </summary> 
    public static void CloseForm()
    {
      if (LoadTheme.thread == null)
      {
        return;
      }
      // Waits until the loading thread has shown the form, so its handle exists.
      LoadTheme.ready.WaitOne();
      if (LoadTheme.form == null)
      {
        return;
      }

      try
      {
        // The form belongs to the loading thread, so closing is marshalled there. If Invoke fails,
        // the form is disposed directly.
        LoadTheme.form.Invoke(new DgClose(LoadTheme.form.InvokeClose));
      }
      catch (Exception)
      {
        LoadTheme.form.Dispose();
      }

      // Clearing both lets the next ShowLoad start a fresh thread.
      LoadTheme.thread = null;
      LoadTheme.form = null;
    }
    /// <summary>
    /// Loading form's thread for show.
    /// </summary> 
    private static void ShowThread()
    {
      LoadTheme.form = new LoadingTheme();
      LoadTheme.form.Location = new Point(300, 150);
      LoadTheme.form.Load += new EventHandler(FormLoaded);
      // Runs the form's message loop on this thread until the form closes.
      Application.Run(LoadTheme.form);
    }

    private static void FormLoaded(object sender, EventArgs e)
    {
      LoadTheme.ready.Set();
    }
    #endregion

    #region 4. Variables

    public static Bitmap Before;
    public static Bitmap After;

    private static Thread thread = null;

    private static ManualResetEvent ready = new ManualResetEvent(false);

    static private LoadingTheme form = null;

    #endregion
  }
}
