/*
 * Applies one-time schema and data updates to the local database. It first tries to create a tag
 * table and store the client's tag id and name, then reads the stored version for that tag. Only
 * when that version is below the client's version does it run a series of ALTER, INSERT and UPDATE
 * statements. Each group runs in its own try block with an empty catch, so a failing statement
 * skips the rest of its group but not later groups.
 */
using System;
using System.Collections.Generic;

namespace FentaTec
{
    public static class CdbUpdate
    {


        public static void Run()
        {
            double oldversion = 0;
            double currentVersion = Cdb.ClientVersion;
            // The CREATE, insert and GlobalUpdate share one try, so if CREATE throws, the tag row
            // is neither inserted nor updated.
            try
            {
                string sql = "create table  tag ( id nvarchar(50), name nvarchar(50))";
                DB.Query_execute(sql);
                DB.AddLog(DB.MyDictionary);
                DB.Insert("tag", DB.MyDictionary,
                    new List<string> { "id", "name" }
                    , new List<object> { Cdb.TagID, Cdb.ClientName });
                DB.GlobalUpdate("tag", new List<string> { "id", "name" }, 1);

            }
            catch
            {

            }
            // This read is outside any try, so a failure here reaches the caller and no updates
            // run.
            oldversion = Stngs.ToDouble(CdbVersion.GetByTag());
            // For example, a stored 1.2 with client version 1.3 runs the block, while equal
            // versions skip it entirely.
            if (oldversion < currentVersion)
            {

                try
                {
                    string sql5 = "ALTER TABLE cdbug ADD COLUMN yday_km DECIMAL DEFAULT 0";
                    DB.Query_execute(sql5);
                    DB.AddLog(DB.MyDictionary);
                    DB.Insert("cdbug", DB.MyDictionary,
                  new List<string> { "id", "value", "isMasterColumn" }
                  , new List<object> { 205, "yday_km", 0 });

                }
                catch
                {

                }
                // If the hours update throws, the units update is skipped.
                try
                {
                    string sqlx2 = "update hours set id_unit=2 where id_unit is null;";
                    DB.Query_execute(sqlx2);
                    sqlx2 = "update units set photo1_commit=1;";
                    DB.Query_execute(sqlx2);
                }
                catch
                {

                }
                try
                {
                    string sql4 = "update cdbug set isMasterColumn=1 where id=201 or id=204 or id=202 or id=203;";
                    DB.Query_execute(sql4); string sql41 = "INSERT INTO cdbug(id ,value, isMasterColumn) VALUES(259,'dnum_start',1)";
                    DB.Query_execute(sql41);
                    // This nested try lets a failing title insert skip only the remaining title
                    // inserts, so the users updates below still run.
                    try
                    {
                        sql41 = "INSERT INTO cdbug(id ,value, isMasterColumn) VALUES(261,'title_uc2',0)";
                        DB.Query_execute(sql41);
                        sql41 = "INSERT INTO cdbug(id ,value, isMasterColumn) VALUES(263,'title_uc3',0)";
                        DB.Query_execute(sql41);
                        sql41 = "INSERT INTO cdbug(id ,value, isMasterColumn) VALUES(265,'title_uc4',0)";
                        DB.Query_execute(sql41);
                        sql41 = "INSERT INTO cdbug(id ,value, isMasterColumn) VALUES(267,'title_uc5',0)";
                        DB.Query_execute(sql41);
                    }
                    catch
                    {

                    }

                    sql41 = "update users set levels='SA,insertUsers,insertCode,editCost,editStatus,logs,insertCost,handlarResult,ManageServices' where (email='admin@mail.example' OR email='test') AND no='1';";
                    DB.Query_execute(sql41);
                    sql41 = "update users set levels='editCost' where code=12;";
                    DB.Query_execute(sql41);
                }
                catch
                {

                }
            }


        }
    }
}
