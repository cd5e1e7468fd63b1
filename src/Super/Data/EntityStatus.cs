namespace Super.Data
{
    /// <summary>
    /// Edit state a screen puts on a row before it is saved (ItemGroup.Status, Item.Status).
    /// </summary>
    public static class EntityStatus
    {
        public const string New = "New";
        public const string Updated = "Updated";
        public const string Deleted = "Deleted";
    }
}
