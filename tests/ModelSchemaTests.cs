using System.Reflection;
using DAL;
using Model;
using Xunit;

[Collection("db")]
public class ModelSchemaTests
{
    /// <summary>A value of the property's type; the second call gives another one.</summary>
    private static object Sample(Type type, bool blnSecond)
    {
        Type t = Nullable.GetUnderlyingType(type) ?? type;
        if (t == typeof(int)) return blnSecond ? 11 : 7;
        if (t == typeof(decimal)) return blnSecond ? 3.25m : 12.5m;
        if (t == typeof(string)) return blnSecond ? "第二" : "测试";
        if (t == typeof(DateTime)) return blnSecond ? new DateTime(2027, 5, 6, 7, 8, 9) : new DateTime(2026, 1, 2, 3, 4, 5);
        if (t == typeof(bool)) return !blnSecond;
        throw new InvalidOperationException("no sample for " + type);
    }

    [Fact]
    public void Every_entity_round_trips_through_the_mapper()
    {
        var entities = typeof(ModelBase).Assembly.GetTypes()
            .Where(t => t.Namespace == "Model" && t.IsSubclassOf(typeof(ModelBase)) && !t.IsAbstract && t.GetConstructor(Type.EmptyTypes) != null)
            .Select(t => (ModelBase)Activator.CreateInstance(t))
            .Where(e => e.TableName != null)
            .ToList();
        Assert.True(entities.Count > 25);
        using (SqlDataMapper mapper = new SqlDataMapper())
        {
            foreach (ModelBase entity in entities)
            {
                Type type = entity.GetType();
                var columns = type.GetProperties().Where(p => p.CanWrite && p.Name != entity.PkName
                    && !p.Name.StartsWith("Entity") && !p.Name.StartsWith("List")).ToList();
                foreach (bool blnSecond in new[] { false, true })
                {
                    foreach (PropertyInfo p in columns)
                    {
                        p.SetValue(entity, Sample(p.PropertyType, blnSecond));
                    }
                    if (blnSecond) mapper.Update(entity); else mapper.Insert(entity);
                    int id = (int)type.GetProperty(entity.PkName).GetValue(entity);
                    object read = typeof(SqlDataMapper).GetMethod("QueryByPK").MakeGenericMethod(type).Invoke(mapper, new object[] { id });
                    Assert.True(read != null, type.Name);
                    foreach (PropertyInfo p in columns)
                    {
                        Assert.True(Equals(p.GetValue(entity), p.GetValue(read)), type.Name + "." + p.Name);
                    }
                }
                // the sample ids must not leak into the other tests' compounds
                mapper.ExeNoQuery("DELETE FROM " + entity.TableName + " WHERE " + entity.PkName + " = @p0", type.GetProperty(entity.PkName).GetValue(entity));
            }
        }
    }
}
