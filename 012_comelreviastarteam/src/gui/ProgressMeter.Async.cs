namespace com.elrevia.starteam.gui
{
   public partial class ProgressMeter
   {
      /// <summary>
      /// Runs a queued update on the UI thread.
      /// </summary>
      private void doRunAsync(java.lang.Runnable r)
      {
         r.run();
      }
   }
}
