namespace Inquisitor10.VALVIRO
{
    /// <summary>
    /// One entry of the service report's comments: a title and its text (Print.PrintServiceComment).
    /// </summary>
    public class ServiceComment
    {
        public string Title { get; set; }

        public string Comment { get; set; }
    }
}
