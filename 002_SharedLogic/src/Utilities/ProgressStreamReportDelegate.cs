namespace SharedLogic.Utilities
{
    /// <summary>
    /// This represent the delegate used to report changes to the progress stream
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="args"></param>
    public delegate void ProgressStreamReportDelegate(object sender, ProgressStreamReportEventArgs args);
}
