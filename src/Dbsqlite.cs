/*
 * Wraps one SQLite connection to run queries and statements, import a DataTable as a new table,
 * and move file contents in and out of blob columns. Each query method builds a command or adapter
 * on the shared connection cn, opens it when needed and, on most paths, closes it again, so calls
 * stand alone instead of keeping the connection open. The parameterised overloads take parallel
 * arrays of names and values, and the short overloads pass nulls. CreateTable builds the schema
 * from the DataTable's columns and then inserts each row through the parameterised Excute. Stored
 * blobs may start with a ten-byte marker header: WriteFile adds it when asked, and ReduceByteArr
 * removes it on every read path.
 */
using System;
using System.Data;
using System.Data.SQLite; 
using LT_Class;
using System.Collections;
using System.IO;
using System.Text;
using System.Drawing;


namespace Interop.Office.Core
{
    public class Dbsqlite:DBMethod
    {
        /// <summary>
        /// The one connection used by every method; setting the connection string replaces it with
        /// a new object.
        /// </summary>
        SQLiteConnection cn = null;//定义连接对象 
        #region  公共变量
        /// <summary>
        /// The getter needs cn to exist already, and the setter builds a new SQLiteConnection from
        /// the value. The constructor therefore sets this before any query can run.
        /// </summary>
        internal string ConnectionString //连接字符串
        {
            get { return cn.ConnectionString; }
            set { cn = new SQLiteConnection(value); }
        }

        private int _timeout = 30; //连接超时时间限制 
        #endregion
        /// <summary>
        /// Only creates the connection object through the ConnectionString setter; nothing is
        /// opened here.
        /// </summary>
        public Dbsqlite(string myConnectionString)//构造函数
        {
            ConnectionString = myConnectionString;
        }     

        #region  公用函数
        public string Connstr
        {
            get { return ConnectionString; }
            set
            {
                ConnectionString = value;//连接字符串
                // The ConnectionString setter has already built a connection; this line replaces
                // it again, so cn ends up as a fresh connection built from value.
                cn = new SQLiteConnection(value);
            }
        }
        internal int TimeOut//超时时间（Sql必须读取这个超时时间）
        {
            get { return _timeout; }
            set { _timeout = value; }
        }
        #endregion

        #region  功能性函数
		/// <summary> 
		/// 只返回第一个记录，一个字段的值
		/// </summary>
		/// <param name="SqlString">Select 语句 eg:Select Id from table1</param>
		/// <returns>object</returns>
        public object FirstValue(string SqlString)
        {
            // Passing nulls makes the parameter loop skip, so SqlString runs unparameterised.
            return this.FirstValue(SqlString, null, null);
        }
        
        /// <summary> 
        /// 只返回第一个记录，一个字段的值
        /// </summary>
        /// <param name="SqlString">Select 语句 eg:Select Id from table1</param>
        /// <returns>object</returns>
        public object FirstValue(string SqlString, string[] arrParamName, object[] arrParamValue)
        {
            // The connection is opened only if it is not already open, and it is closed after the
            // scalar is read. ExecuteScalar returns the first column of the first row, or null
            // when there are no rows.
            SQLiteCommand cmd = new SQLiteCommand(SqlString, cn);//生成命令对象 
            //添加参数
            if (arrParamName != null)
            {
                // Name i is paired with value i, so arrParamValue must be at least as long as
                // arrParamName, and extra values are ignored. For example, names {"@id"} with
                // values {5} bind @id = 5.
                for (int i = 0; i < arrParamName.Length; i++)
                {
                    cmd.Parameters.Add(new SQLiteParameter(arrParamName[i], arrParamValue[i]));
                }
            }
            object result;
            if (cn.State != ConnectionState.Open)
            {
                cn.Open();
            }
            result = cmd.ExecuteScalar();
            if (cn.State != ConnectionState.Closed)
            {
                cn.Close();
            }
            cmd.Dispose();
            return result;
        }     
        /// <summary>
		/// table数据集
		/// </summary>
		/// <param name="SqlString">SQL语句</param>
		/// <returns>DataTable</returns>
        public DataTable DBTable(string SqlString) //table数据集
        {
            return this.DBTable(SqlString, null, null);
        }
        /// <summary>
        /// table数据集
        /// </summary>
        /// <param name="SqlString">SQL语句</param>
        /// <returns>DataTable</returns>
        public DataTable DBTable(string SqlString, string[] arrParamName, object[] arrParamValue)
        {
            // When Fill finds the connection closed, the adapter opens it and closes it again by
            // itself. The explicit Close below also covers a caller that opened it beforehand, as
            // GetAllTableNames does.
            SQLiteDataAdapter cmd = new SQLiteDataAdapter(SqlString, cn);
            //添加参数
            if (arrParamName != null)
            {
                for (int i = 0; i < arrParamName.Length; i++)
                {
                    cmd.SelectCommand.Parameters.Add(new SQLiteParameter(arrParamName[i], arrParamValue[i]));
                }
            }
            // A query that returns no rows still yields a table with its columns but zero rows,
            // never null.
            DataTable results = new DataTable();
            cmd.Fill(results);
            cmd.Dispose();

            if (cn.State != ConnectionState.Closed)
            {
                cn.Close();
            }
            return results;
        }  
        /// <summary>
        /// The caller must close the returned reader. Until then the shared connection stays open,
        /// and it is the same one the other methods of this object use.
        /// </summary>
        public SQLiteDataReader DBReader(string SqlString)
        {
            SQLiteCommand cmd = new SQLiteCommand(SqlString, cn);
            // The connection is opened here if needed, and closing the reader closes it again.
            if (cn.State != ConnectionState.Open)
            {
                cn.Open();
            }
            return cmd.ExecuteReader(CommandBehavior.CloseConnection);
        }    
        /// <summary>
        /// DataSet
        /// </summary>
        /// <param name="SqlString">SQL语句</param>
        /// <returns>DataSet</returns>
        public DataSet DBDataSet(string SqlString) //DataSet
        {
            // The DataSet is itself named "Table", and Fill adds the query result as a table
            // inside it.
            SQLiteDataAdapter cmd = new SQLiteDataAdapter(SqlString, cn);
            DataSet results = new DataSet("Table");
            cmd.Fill(results);
            cmd.Dispose();
            return results;
        } 
		/// <summary>
		/// 执行语句（删、增、改等语句）同时返回受影响的行数
		/// </summary>
		/// <param name="SqlString">SQL语句</param>
		/// <returns>返回受影响的行数</returns>
        public int Excute(string SqlString)
        {
            return Excute(SqlString, null, null);
        }
        public int Excute(string SqlString, string[] arrParamName, object[] arrParamValue)
        {
            int count = 0;
            SQLiteCommand cmd = new SQLiteCommand(SqlString, cn);//生成命令对象 

            //添加参数
            if (arrParamName != null)
            {
                for (int i = 0; i < arrParamName.Length; i++)
                {
                    cmd.Parameters.Add(new SQLiteParameter(arrParamName[i], arrParamValue[i]));
                }
            }
            if (cn.State!=ConnectionState.Open)
            {
                cn.Open();
            }
            // CommandTimeout is in seconds, so this statement may run for up to 500 seconds.
            cmd.CommandTimeout = 500;           
            // The finally block disposes the command and closes the connection even when
            // ExecuteNonQuery throws. The exception still reaches the caller, and CreateTable's
            // drop step depends on catching it.
            try
            {
                // This is the affected-row count; CreateTable counts an insert as successful only
                // when it is exactly 1.
                count = cmd.ExecuteNonQuery();
            }
            finally
            {
                cmd.Dispose();
                if (cn.State != ConnectionState.Closed)
                {
                    cn.Close();
                }
            }
            return count;
        }        
        /// <summary>
        /// sql数组，依次执行
        /// </summary>
        /// <param name="SqlArr"></param>
        /// <returns>返回错误信息，这个值为空时证明执行语句成功</returns>
        public string Excute(string[] SqlArr)
        {
            // An empty string means every statement succeeded. Any exception is turned into its
            // message and returned rather than thrown.
            string errormessage = "";
            try
            {

                if (cn.State != ConnectionState.Open)
                {
                    cn.Open();
                }
                // The statements run in order on one open connection without a transaction. If one
                // fails, the statements before it stay applied and the ones after it are skipped.
                foreach (string sql in SqlArr)
                {
                   
                    SQLiteCommand cmd = new SQLiteCommand(sql, cn);
                    cmd.CommandTimeout= 100;
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception err)
            {
                errormessage = err.Message;
            }
            finally
            {
                if (cn.State != ConnectionState.Closed)
                {
                    cn.Close();
                }
            }
            return errormessage;
        }  
        #endregion

        #region 数据库状态查询 

        public ArrayList GetAllTableNames()//添加一个数据库中所有表的名字
        {
            ArrayList arr = new ArrayList();
            try
            {
                // The connection is opened here, then DBTable closes it after filling. The Close
                // in finally then runs on an already closed connection, which does nothing.
                cn.Open();
                // sqlite_master lists schema objects, and type = 'table' keeps only tables. Once
                // an autoincrement table exists, for example after CreateTable, this also includes
                // SQLite's internal sqlite_sequence.
                DataTable dt = DBTable("SELECT name FROM sqlite_master WHERE type = 'table' order by name");
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    arr.Add(dt.Rows[i]["name"].ToString());
                }
            }
            catch (System.Exception err)
            {
                // Errors go to StringOperate.Alert and are not rethrown. The list is returned
                // holding whatever names were added before the failure, so it may be empty.
                StringOperate.Alert(err.Message);
            }
            finally
            {
                cn.Close();
            }

            return arr;
        }      
        #endregion

        #region 创建数据库
        // 把DataTable 导入为数据库表，返回成功导入的行数
        //参数    DataTable对象，tableName 表名
        public int CreateTable(DataTable dt, string tbName)//在连接文件存在的情况下，创建表名
        {
            // Three strings are built in step over the same columns. For columns "a.b" and "c"
            // they become definitions "[a_b] <type> NULL,[c] ...", column "[a_b],[c]" and paras
            // "@a_b,@c".
            string paras = "";
            string column = "";
            ArrayList AList = new ArrayList();//参数列表
            ArrayList columns = new ArrayList();//参数对应的列
            SerializeInfo SI = new SerializeInfo();
            //删除重新创建
            try {
                // If the table does not exist, Excute throws and the empty catch ignores it. An
                // existing table of that name is dropped together with its data.
                int temp = Excute("drop table [" + tbName + "]");
            }catch{}
            string sql = "Create Table [" + tbName + "](";
            foreach (DataColumn c in dt.Columns)
            {
                // Dots become underscores so that the same name works both inside brackets and as
                // an @parameter name.
                string name = c.ColumnName.Replace('.', '_');
                // A source column named ID20, in any letter case, is skipped because the table
                // gets its own ID20 key column.
                if (name.ToLower() == "id20") continue;
                // The SQL type text comes from SerializeInfo.ChangeType applied to the column's
                // CLR DataType.
                string type = SI.ChangeType(c.DataType).ToString();
                string isnull = c.AllowDBNull ? "NULL" : "not null";
                sql = sql + "[" + name + "] " + type + " " + isnull + ",";
                paras = paras + "@" + name + ",";
                column = column + "[" + name + "],";
                AList.Add("@" + name);
                columns.Add(c);
            }

            // The key column follows the trailing comma left by the last column, so the definition
            // list stays well formed. If dt has no columns other than ID20, the table holds only
            // ID20.
            sql += " [ID20] integer primary key autoincrement )";//附带主键

            //一次性创建表
            int result1 = Excute(sql);
            // Counts the rows whose insert reported exactly one affected row.
            int okc = 0;

            // Strips the trailing commas left by the loop, so for example "@a_b,@c," becomes
            // "@a_b,@c".
            paras = paras.TrimEnd(',');
            column = column.TrimEnd(',');
            // ID20 is left out of the insert, so SQLite assigns its value through autoincrement.
            string sql1 = "" + "insert into [" + tbName + "](" + column + ") values (" + 
                paras + ")";

            foreach (DataRow dr in dt.Rows)
            {
                // Values are taken from the columns collected beside the names in AList, so ID20
                // is skipped in both and the parameters are bound in that same order.
                object[] pValue = new object[columns.Count];
                for (int i = 0; i < columns.Count; i++)
                {
                    pValue[i] = dr[(DataColumn)columns[i]];
                }
                // Each row is a separate Excute call that opens and closes the connection and
                // commits on its own. If one insert throws, the exception leaves CreateTable, and
                // the rows inserted before it stay in the table.
                int re = Excute(sql1, SI.ArrayListToArr(AList), pValue);
                if (re == 1)
                {
                    okc++;
                }
            }
            // For example, three source rows that each insert one row give 3.
            return okc;
        }

       
        #endregion

        #region 字段存取文件
        public string checkSql(string sql)
        {
            // Only this exact, case-sensitive substring is replaced; any other text is returned
            // unchanged.
            sql=sql.Replace("int dientity(1,1)","autoincrement(1)");
            return sql;
        }
       

        /// <summary>
        /// 读取文件到硬盘
        /// </summary>
        /// <param name="sql">SELECT [FileBlob] FROM [FilePraj] </param>
        /// <param name="createFilePath">d:\blob</param>
        public bool ReadFile(string sql, string createFilePath)
        {
            try
            {
                // Only the first column of the first row is written out. No rows gives false, and
                // so does any exception, such as a value that is not a byte array, because the
                // catch below returns false.
                DataTable dt = DBTable(sql);
                if (dt==null||dt.Rows.Count==0) return false; 
                //读取值
                //先判断文件夹是否存在
                FileStream fs;//文件流指针，指向文件流对象
                // Creates any missing directories on the path of the target file's folder before
                // the file is written.
                if (!Directory.Exists(Path.GetDirectoryName(createFilePath)))//如果不存在此目录
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(createFilePath));//创建此目录
                }
                //对原始是否存在同名文件进行处理
                if (File.Exists(createFilePath))//如果已经存在同名的文件
                {
                    // An existing file of that name is removed before a new one is created with
                    // the blob bytes, with any marker header already stripped.
                    File.Delete(createFilePath);//删除此文件
                }
                //将二进制blob处理成原文件
                byte[] bFile = ReduceByteArr((byte[])dt.Rows[0][0]);

                //写入文件，设置文件信息
                fs = new FileStream(createFilePath, FileMode.Create);//创建文件流对象，指向此文件名
                fs.Write(bFile, 0, bFile.Length);//将二进制文件写入文件流对象所指的空间
                //清空缓存并且关闭
                fs.Flush();//清空缓冲区，这样前面最后面的缓冲流数据会写入
                fs.Close();//关闭文件流
                fs.Dispose();//释放内存：关闭程序将文件流对象释放
                return true;
            }
            catch 
            {
                return false;
            }
        }

        /// <summary>
        /// 从硬盘写文件到库    ,SqlString="SELECT [FileBlob] FROM [FilePraj] "
        /// </summary>
        /// <param name="FilePath"> 文件所在的路径</param>
        /// <param name="SqlString">抽取文件blob所在的表 </param>
        /// <param name="Add">添加文件头，文件类型
        /// 定义文件头为10个字节的Blob值–[03][03][03][06][06][06][09][09][09][00]
        /// </param>
        /// <returns></returns>
        public int WriteFile(string FilePath, string SqlString,
            string ParamName, bool Add)
        {
            // A missing file returns 0, the same value as an update that touched no rows.
            if (!File.Exists(FilePath)) return 0;//如果文件不存在

            //读取文件到指针
            FileStream Stream = new FileStream(FilePath
              , FileMode.Open, FileAccess.Read);

            byte[] bFile;
            int addindex = 0;
            // With Add, the array is ten bytes longer, the header fills bytes 0 to 9, and Read
            // places the file at offset addindex. A 100-byte file gives a 110-byte array with its
            // content in bytes 10 to 109.
            if (Add)
            {
                addindex = 10;
                bFile = new byte[Stream.Length + 10];
                //添加特定文件头
                bFile[0] = (byte)3; bFile[1] = (byte)3; bFile[2] = (byte)3;
                bFile[3] = (byte)6; bFile[4] = (byte)6; bFile[5] = (byte)6;
                bFile[6] = (byte)9; bFile[7] = (byte)9; bFile[8] = (byte)9;
                bFile[9] = (byte)0;
            }
            else
            {
                //通用Blob文件
                bFile = new byte[Stream.Length];
            }
            //从流获取字节
            Stream.Read(bFile, addindex, (int)Stream.Length);  //读取文件保存到数组中

            // SqlString must use the parameter named ParamName, which is bound to the whole byte
            // array. For example, "update t set FileBlob=@f where id=1" with ParamName "@f".
            SQLiteCommand cmd = new SQLiteCommand(SqlString, cn);//生成命令对象
            //添加参数：文件内容

            cmd.Parameters.Add(new SQLiteParameter(ParamName, bFile));

            if (cn.State != ConnectionState.Open)
            {
                cn.Open();
            }
            cmd.CommandTimeout = 500;
            // As in Excute, the connection is closed afterwards, also when the update fails.
            int count;
            try
            {
                count = cmd.ExecuteNonQuery();
            }
            finally
            {
                cmd.Dispose();
                Stream.Dispose();
                cn.Close();
            }
            return count;
        }

        /// <summary>
        /// Unlike the sibling readers, this has no catch, so a null or undecodable blob throws to
        /// the caller. No rows returns null.
        /// </summary>
        public Image ReadFileToImage(string sql)
        {

            DataTable dt = DBTable(sql);
            if (dt==null||dt.Rows.Count==0) return null;//无值,错误信息 
            //读取值
            byte[] bFile = (byte[])dt.Rows[0][0];
            //bFile中可能加入了10个字节的文件头
            bFile = ReduceByteArr(bFile);
            //将二进制blob处理成原文件
            ImageConverter ic = new ImageConverter();
            // ImageConverter decodes the bytes with GDI+ image decoding into an Image.
            Image img = (Image)ic.ConvertFrom(bFile);
            return img;
        }
        /// <summary>
        /// Returns one image per row, decoded from the first column. A failure on any row returns
        /// null for the whole call, not a partial array.
        /// </summary>
        internal Image[] ReadFileToImageArr(string sql)
        {
            try
            {
                DataTable dt = DBTable(sql);
                if (dt==null||dt.Rows.Count==0) return null;//无值,错误信息 
                //读取值
                ImageConverter ic = new ImageConverter();
                Image[] arrImage = new Image[dt.Rows.Count];
                for (int i = 0; i < arrImage.Length; i++)
                {
                    byte[] bFile = (byte[])dt.Rows[i][0];
                    bFile = ReduceByteArr(bFile);
                    //将二进制blob处理成原文件              
                    arrImage[i] = (Image)ic.ConvertFrom(bFile);
                }
                return arrImage;
            }
            catch { return null; }
        }
        /// <summary>
        /// Decodes the stripped bytes as UTF-8. No rows and any error both return "", the same as
        /// an empty blob.
        /// </summary>
        internal string ReadFileToString(string sql)
        {
            try{
            DataTable dt = DBTable(sql);
			if (dt==null||dt.Rows.Count==0) return "";//无值,错误信息 
            byte[] bFile = (byte[])dt.Rows[0][0];
            bFile = ReduceByteArr(bFile);
			 UTF8Encoding utf8 = new UTF8Encoding();
			 string result = utf8.GetString(bFile);          
            return result;
            }catch {
			    return "";
			}
        }
        /// <summary>
        /// Works the same way with the caller's encoding; a null converter throws inside the try,
        /// and the catch turns that into "".
        /// </summary>
        internal string ReadFileToString(string sql, Encoding converter)
        {
            try {
                DataTable dt = DBTable(sql);
                if (dt==null||dt.Rows.Count==0) return "";//无值,错误信息 
                byte[] bFile = (byte[])dt.Rows[0][0];
                bFile = ReduceByteArr(bFile);
                string result = converter.GetString(bFile);
                return result;
            }
            catch {
                return "";
            }
        }
      
        /// <summary>
        /// Returns the stripped bytes of the first cell, or null for no rows or any error.
        /// </summary>
        internal byte[] ReadFileToByte(string sql)
        {
            try
            {
                DataTable dt = DBTable(sql);
                if (dt == null || dt.Rows.Count == 0) return null;//没值
                //读取值
                byte[] bFile = (byte[])dt.Rows[0][0];
                bFile = ReduceByteArr(bFile);
                return bFile;
            }
            catch { return null; }
        }

        /// <summary>
        /// The header is stripped only when all ten bytes match 3,3,3,6,6,6,9,9,9,0; otherwise the
        /// same array comes back untouched. The length check keeps arrays under 10 bytes from being
        /// indexed past their end.
        /// </summary>
        internal byte[] ReduceByteArr(byte[] bFile)
        {
            //bFile中可能加入了10个字节的文件头，标明文件的类型。
            if (bFile.Length >= 10 && bFile[0] == 3 && bFile[1] == 3 && bFile[2] == 3)
            {
                if (bFile[3] == 6 && bFile[4] == 6 && bFile[5] == 6)
                {
                    if (bFile[6] == 9 && bFile[7] == 9 && bFile[8] == 9 && bFile[9] == 0)
                    {
                        // Copies into a new array, leaving the input unchanged. A 110-byte blob
                        // with a header gives a 100-byte result, and a blob that is only the
                        // header gives an empty array.
                        byte[] bFile1 = new byte[bFile.Length - 10];
                        for (int i = 0; i < bFile1.Length; i++)
                        {
                            bFile1[i] = bFile[i + 10];
                        }
                        bFile = bFile1;
                    }
                }
            }
            return bFile;
        }

       
        #endregion
    }
}
