// Small replacement of the maker's LT_Class library: the database interface that Dbsqlite
// implements and the type helpers CreateTable uses.
using System;
using System.Collections;
using System.Data;

namespace LT_Class
{
    public interface DBMethod
    {
        DataTable DBTable(string SqlString);
    }

    public class SerializeInfo
    {
        // SQLite column type of a .NET type.
        public object ChangeType(Type t)
        {
            if (t == typeof(byte[])) return "BLOB";
            switch (Type.GetTypeCode(t))
            {
                case TypeCode.Boolean: case TypeCode.Byte: case TypeCode.SByte: case TypeCode.Int16: case TypeCode.UInt16:
                case TypeCode.Int32: case TypeCode.UInt32: case TypeCode.Int64: case TypeCode.UInt64: return "INTEGER";
                case TypeCode.Single: case TypeCode.Double: case TypeCode.Decimal: return "REAL";
                case TypeCode.DateTime: return "DATETIME";
                default: return "TEXT";
            }
        }

        public string[] ArrayListToArr(ArrayList list)
        {
            return (string[])list.ToArray(typeof(string));
        }
    }
}
