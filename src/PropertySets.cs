/*
 * Copies public instance property values by name from a T into a new L using reflection. It gives
 * up and returns default(L) when t is null or the two property counts differ.
 */
using System.Reflection;


namespace SimDb_BELTALOR
{
    public class PropertySets
    {
        /// <summary>
        /// 复制对象属性值（L为深复制对象）
        /// </summary>
        public static L SetProperties<T, L>(T t) where L : new()
        {
            if (t == null)
            {
                return default(L);
            }

            // typeof(T) is the compile-time type, so properties that exist only on a derived
            // runtime type of t are not read.
            var typeSource = typeof(T);
            PropertyInfo[] sourceProperties = typeSource.GetProperties(BindingFlags.Instance | BindingFlags.Public);

            var typeDest = typeof(L);
            PropertyInfo[] destProperties = typeDest.GetProperties(BindingFlags.Instance | BindingFlags.Public);

            // For example, 3 source properties and 4 destination properties return default(L),
            // which is null when L is a class.
            if (sourceProperties.Length != destProperties.Length || destProperties.Length == 0)
            {
                return default(L);
            }

            L s = new L();

            // The nested loops match on name alone, and each value from GetValue is assigned as
            // is. SetValue throws when a matching property has no setter or an incompatible type.
            foreach (var destProperty in destProperties)
            {
                foreach (var sourceProperty in sourceProperties)
                {
                    if (destProperty.Name == sourceProperty.Name)
                    {
                        //获取值
                        var value = sourceProperty.GetValue(t, null);
                        //设置值
                        destProperty.SetValue(s, value, null);
                    }
                }
            }
            return s;
        }
    }
}
