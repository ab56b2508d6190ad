namespace Zenvodor.XQuestARPG1.Domain.Character
{
    /// <summary>
    /// The four attributes. The Is…Increased flags tell that equipment raises that attribute.
    /// </summary>
    public class StdStats
    {
        public int Str;
        public int Dex;
        public int Int;
        public int Con;
        public bool IsStrIncreased;
        public bool IsDexIncreased;
        public bool IsIntIncreased;
        public bool IsConIncreased;
    }
}
