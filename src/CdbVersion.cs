using System;

namespace FentaTec
{
    public static class CdbVersion
    {
        // The version stored for this client's tag, or "" when none is stored.
        public static string GetByTag()
        {
            using (var con = DB.Open())
            using (var cmd = con.CreateCommand())
            {
                cmd.CommandText = "select version from cdbversion where tag = @tag";
                cmd.Parameters.AddWithValue("@tag", Cdb.TagID);
                return Convert.ToString(cmd.ExecuteScalar());
            }
        }
    }
}
