using System;
using Seagull.BarTender.Print;

namespace BarTenderPrint
{
    /// <summary>
    /// 打印设备，抽象类其他几个继承补充打印的内容
    /// </summary>
    public abstract class PrintEquip
    {
        /// <summary>
        /// 打印类
        /// </summary>
        protected LabelFormatDocument EngineFormat;
        /// <summary>
        /// Each PrintEquip starts its own BarTender engine. Colse() stops it, so one instance
        /// serves one print job.
        /// </summary>
        protected Engine engine = new Engine(true);

        //模版地址
        public string tempPath = "";

        /// <summary>
        /// 打印参数类
        /// </summary>
        public object ParaClass;

        /// <summary>
        /// 下传所有打印参数
        /// </summary>
        /// <returns></returns>
        public abstract bool AddPara();
        /// <summary>
        /// 查找模板的路径
        /// </summary>

        public string findModePath()
        {
            string path = tempPath;
            Console.WriteLine("打印路径：" + path);
            return path;
        }
        /// <summary>
        /// 打开文件
        /// </summary>
        /// <returns></returns>
        public bool Open()//文件是否打开
        {
            bool open = false;

            try
            {
                //根据打印类别打开不同模板
                string path = this.findModePath();
                //判断模板文件是否存在
                if (System.IO.File.Exists(path))
                {
                    //打开模板文件
                    EngineFormat = engine.Documents.Open(path);

                    open = true;
                    Console.WriteLine("文件打开成功" + path);
                }
                else { Console.WriteLine("未找到文件" + path); }

            }
            catch (Exception)
            {
                Console.WriteLine("文件打开失败");
                open = false;
            }
            return open;
        }
        /// <summary>
        /// 打印文件
        /// </summary>
        /// <returns></returns>
        public bool print()
        {

            bool pt = false;
            if (EngineFormat != null)
            {
                //添加打印参数
                if (this.AddPara())
                {
                    //打印
                    Result result = EngineFormat.Print();
                    pt = result == Result.Success;
                    string ptResult = pt ? "成功" : "失败";
                    Console.WriteLine("文件打印" + ptResult + result.ToString());
                }
                else
                {

                    Console.WriteLine("下传参数失败");

                }


            }
            return pt;
        }

        /// <summary>
        /// 关闭文件
        /// </summary>
        public void Colse()
        {
            try
            {
                //when you are finished, you generally should close the format. The parameter
                //indicates whether we wish to save any changes made, if any. 
                if (EngineFormat != null)
                {
                    EngineFormat.Close(SaveOptions.DoNotSaveChanges);
                }


                //Stop the BarTender print engine, and destroy the instance.
                engine.Stop();
            }
            catch
            {
            }
        }

    }
  
}
