namespace Super.Base.Util
{
    /// <summary>
    /// Outcome of a save: whether it went through and, when not, why.
    /// </summary>
    public class OperationResult
    {
        public bool IsSuccess { get; set; }
        public string Message { get; set; }
    }
}
