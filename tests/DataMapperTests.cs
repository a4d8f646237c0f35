/*
 * Checks SqlDataMapper by itself against TblOperateLog: inserts that fill in the key, reads by one
 * or several keys, updates that store nulls, delete by key, dictionary, scalar and parameterised
 * queries, and nested transactions. Each test opens one mapper and works through it; rows carry
 * compound ID -7, apart from rows other classes add.
 */
using DAL;
using Model;
using Xunit;

[Collection("db")]
public class DataMapperTests
{
    private static EntityOperateLog NewLog(string strContent)
    {
        // A fixed whole-second timestamp lets the read-back compare exactly.
        return new EntityOperateLog { intApartmentInfoID = -7, strOperateType = "测试", strOperateMan = "admin", strContent = strContent, dtmOperateDate = new DateTime(2026, 1, 2, 3, 4, 5) };
    }

    [Fact]
    public void Insert_sets_the_new_key_and_QueryByPK_reads_every_column_back()
    {
        using (SqlDataMapper mapper = new SqlDataMapper())
        {
            // Single quotes in the content must survive the insert and read-back unchanged.
            EntityOperateLog first = NewLog("第一条 'quoted'");
            EntityOperateLog second = NewLog("second");
            // Insert returns the affected row count, 1, and writes the generated key into the
            // entity; a later insert gets a larger key.
            Assert.Equal(1, mapper.Insert(first));
            mapper.Insert(second);
            Assert.True(second.intOperateLogID > first.intOperateLogID);
            EntityOperateLog read = mapper.QueryByPK<EntityOperateLog>(first.intOperateLogID);
            Assert.Equal("第一条 'quoted'", read.strContent);
            Assert.Equal(-7, read.intApartmentInfoID);
            Assert.Equal(new DateTime(2026, 1, 2, 3, 4, 5), read.dtmOperateDate);
            List<EntityOperateLog> both = mapper.QueryByPKs<EntityOperateLog>(new List<int> { first.intOperateLogID, second.intOperateLogID });
            Assert.Equal(2, both.Count);
        }
    }

    [Fact]
    public void Update_and_the_given_Delete_form_change_the_stored_row()
    {
        using (SqlDataMapper mapper = new SqlDataMapper())
        {
            EntityOperateLog log = NewLog("before");
            mapper.Insert(log);
            // Setting a column to null must store NULL, not keep the old text.
            log.strContent = null;
            log.strOperateMan = "李四";
            Assert.Equal(1, mapper.Update(log));
            EntityOperateLog read = mapper.QueryByPK<EntityOperateLog>(log.intOperateLogID);
            Assert.Null(read.strContent);
            Assert.Equal("李四", read.strOperateMan);
            // Delete by key returns 1, and QueryByPK gives null once the row is gone.
            Assert.Equal(1, mapper.Delete<EntityOperateLog>(log.intOperateLogID));
            Assert.Null(mapper.QueryByPK<EntityOperateLog>(log.intOperateLogID));
        }
    }

    [Fact]
    public void Dictionary_scalar_and_parameterised_queries_answer_from_the_table()
    {
        using (SqlDataMapper mapper = new SqlDataMapper())
        {
            EntityOperateLog log = NewLog("字典");
            mapper.Insert(log);
            // The first column becomes the key and the second the value.
            Dictionary<int, string> dic = mapper.QueryForSringDictionary("SELECT intOperateLogID, strContent FROM TblOperateLog WHERE strContent = '字典'");
            Assert.Equal("字典", dic[log.intOperateLogID]);
            Assert.Equal(1, Convert.ToInt32(mapper.ExecuteScalar("SELECT COUNT(*) FROM TblOperateLog WHERE intOperateLogID = " + log.intOperateLogID)));
            // @p0 and @p1 bind to the extra arguments in order.
            List<EntityOperateLog> found = mapper.QueryForList<EntityOperateLog>("SELECT * FROM TblOperateLog WHERE strContent = @p0 AND intApartmentInfoID = @p1", "字典", -7);
            Assert.Equal(log.intOperateLogID, Assert.Single(found).intOperateLogID);
        }
    }

    [Fact]
    public void A_rollback_inside_a_nested_transaction_undoes_the_whole_transaction()
    {
        using (SqlDataMapper mapper = new SqlDataMapper())
        {
            // Two begins make a nested transaction. The inner commit does not save, the rollback
            // undoes the insert and the outer commit afterwards leaves nothing, so the row is
            // absent.
            mapper.BeginTransaction();
            mapper.BeginTransaction();
            EntityOperateLog log = NewLog("rolled back");
            mapper.Insert(log);
            mapper.Commit();
            mapper.Rollback();
            mapper.Commit();
            Assert.Null(mapper.QueryByPK<EntityOperateLog>(log.intOperateLogID));
        }
    }
}
