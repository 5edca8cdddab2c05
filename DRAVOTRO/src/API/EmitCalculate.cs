using Microsoft.CSharp;
using System;
using System.CodeDom.Compiler;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using ExpressionCalculate;

namespace DRAVOTRO.API
{
    /// <summary>
    /// quản lý tạo động biểu thức trung gian tính tiền mỗi khi thực thi thay vì chạy trực tiếp
    /// </summary>
    public class EmitCalculate
    {
        /// <summary>
        /// Lưu vào bộ nhớ đã biên dịch để gọi xem nếu tồn tại
        /// </summary>
        private static ConcurrentDictionary<string, IMock> cacheInstances = new ConcurrentDictionary<string, IMock>();

        /// <summary>
        /// Thực hiện tính toán, nếu biểu thức chưa được biên dịch thì tiến hành biên dịch biểu thức
        /// </summary>
        /// <param name="expression">Biểu thức</param>
        /// <returns></returns>
        public static decimal Calculate(string expression)
        {
            IMock instance = null;
            if (!cacheInstances.ContainsKey(expression))//tạo biểu thức chưa tồn tại
            {
                System.Diagnostics.Stopwatch watch = System.Diagnostics.Stopwatch.StartNew();
                CSharpCodeProvider cpd = new CSharpCodeProvider();
                CompilerParameters para = new CompilerParameters();
                para.GenerateExecutable = false;
                para.GenerateInMemory = true;
                para.ReferencedAssemblies.Add(Assembly.GetExecutingAssembly().Location);
                
                string source = "\r\npublic class Mock:ExpressionCalculate.IMock\r\n{\r\n    public decimal Go()\r\n    {\r\n        return #code#;\r\n    }\r\n}\r\n";
                CompilerResults result = cpd.CompileAssemblyFromSource(para, source.Replace("#code#", expression));
                cpd.Dispose();
                if (result.Errors.HasErrors) throw new ArgumentException(result.Errors[0].ErrorText, "expression");
                cacheInstances.TryAdd(expression, (IMock)result.CompiledAssembly.CreateInstance("Mock"));
                watch.Stop();
                Console.WriteLine("Complier Time:{0}", watch.ElapsedMilliseconds);
            }
            instance = cacheInstances[expression];
            return instance.Go();
        }
    }
}
