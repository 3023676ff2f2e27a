namespace FentaTec
{
    public static class Cdb
    {
        // The database version that this build expects.
        public static double ClientVersion = 1.1;

        // This client's row in the tag table.
        public static string TagID = "1";
        public static string ClientName = "FentaTec";

        // The database file, made from schema.sql when it does not exist.
        public static string DbPath = "FentaTec.db";
    }
}
