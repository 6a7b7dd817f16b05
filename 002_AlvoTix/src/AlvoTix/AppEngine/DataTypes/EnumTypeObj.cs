/*
 * Base of the enum wrapper types: holds one enum value in Value, so that a point or panel can share
 * and change its type or state through one object.
 */
namespace AlvoTix.AppEngine.DataTypes
{
    public class EnumTypeObj<T>
    {
        public T Value { get; set; }

        public EnumTypeObj()
        {
        }

        public EnumTypeObj(T val)
        {
            Value = val;
        }
    }
}
