namespace Super.Account.Manager.Localization
{
    /// <summary>
    /// The obfuscator's string table under its second name: the same table as Md4vvX7KO78BSIETD4.A2wZ8JOD9K9yyO13ms.
    /// </summary>
    public static class Global
    {
        public static string K1fTVUOhgQ(int id)
        {
            return Md4vvX7KO78BSIETD4.A2wZ8JOD9K9yyO13ms.K1fTVUOhgQ(id);
        }
    }
}
