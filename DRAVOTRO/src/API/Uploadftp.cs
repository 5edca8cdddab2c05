/*
 * Moves files between the local machine and an FTP server using FtpWebRequest, with Windows Forms
 * progress bars and message boxes as the visible side. Requests are built from the instance's
 * server address and credential fields. Before an upload, checkDirectory probes each folder level
 * with a directory listing (GetFileList through DirectoryIsExist) and sends MKD (CreateDirectory)
 * for any level whose listing fails. Downloads send SIZE before RETR so the progress range is
 * known; the resumable variant appends to a local file and reports through a callback instead of a
 * control. Most failures are caught and turned into a false or 0 return, sometimes after a message
 * box.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Net;


namespace DRAVOTRO.API
{
    class Uploadftp
    {
        DataBaseConn dbconn = new DataBaseConn();
        /// <summary>
        /// Copied from Login.serviceip when the instance is constructed, so an existing instance
        /// keeps the old address if that value changes later.
        /// </summary>
        string ftpServerIP = Login.serviceip;
        /// <summary>
        /// Used together with ftpPassword as the login for every request this class builds; the two
        /// static helpers receive them as arguments.
        /// </summary>
        string ftpUserID = "clientftp";
        string ftpPassword = "<ftp-password>";
        string strsql = "";
     
         
        /// <summary>
        /// 检查目录是否存在
        /// </summary>
        /// <param name="FileSource"></param>
        /// <param name="FileCategory"></param>
        /// <returns></returns>
        public bool checkDirectory(string FileSource, string FileCategory)
        {
            Uri u = new Uri("ftp://" + ftpServerIP + "/dravotro/" + FileSource + "/");
            // A failed listing of any kind (missing folder, refused login, no connection) counts
            // as "not there", so the code then tries to create the folder.
            if (!DirectoryIsExist(u, ftpUserID, ftpPassword))
            {
                // MKD is sent to the path without the trailing slash. No MKD is ever sent for
                // /dravotro itself.
                u = new Uri("ftp://" + ftpServerIP + "/dravotro/" + FileSource);
                if (CreateDirectory(u, ftpUserID, ftpPassword))
                {
                    // The source folder was just created, but the category level is still probed
                    // before its own MKD.
                    u = new Uri("ftp://" + ftpServerIP + "/dravotro/" + FileSource + "/" + FileCategory + "/");
                    if (!DirectoryIsExist(u, ftpUserID, ftpPassword))
                    {
                        u = new Uri("ftp://" + ftpServerIP + "/dravotro/" + FileSource + "/" + FileCategory);
                        if (CreateDirectory(u, ftpUserID, ftpPassword))
                        {
                            return true;
                        }
                        else
                        {
                            // CreateDirectory shows nothing on failure, so the message for each
                            // level is shown here; the return is false either way.
                            MessageBox.Show(string.Format("创建目录1：{0}失败", FileCategory));
                            return false;
                        }
                    }
                    else
                    {
                        return true;
                    }
                }
                else
                {
                    MessageBox.Show(string.Format("创建目录：{0}失败", FileSource));
                    return false;
                }
            }
            else
            {
              
                // Source folder already exists; only the category level may need creating.
                u = new Uri("ftp://" + ftpServerIP + "/dravotro/" + FileSource + "/" + FileCategory + "/");
                if (!DirectoryIsExist(u, ftpUserID, ftpPassword))
                {
                    u = new Uri("ftp://" + ftpServerIP + "/dravotro/" + FileSource + "/" + FileCategory);
                    if (CreateDirectory(u, ftpUserID, ftpPassword))
                    {
                        return true;
                    }
                    else
                    {
                        MessageBox.Show(string.Format("创建目录：{0}失败", FileCategory));
                        return false;
                    }
                }
                else
                {
                    return true;
                }
            }
        }
        
        #region 判断文件的目录是否存在    

        /// <summary>    
        /// 在远程创建指定的目录    
        /// </summary>    
        /// <param name="IP">要创建的目录地址</param>    
        public static bool CreateDirectory(Uri IP, string UserName, string UserPass)
        {
            // Any exception (bad URI, refused MKD, network error) is swallowed and becomes false,
            // without a message.
            try
            {
                FtpWebRequest reqFtp = (FtpWebRequest)WebRequest.Create(IP);
                reqFtp.Credentials = new NetworkCredential(UserName, UserPass);
                // With no proxy, the MKD goes straight to the FTP server instead of through a
                // configured system proxy.
                reqFtp.Proxy = null;
                reqFtp.KeepAlive = false;
                reqFtp.Method = "MKD";
                reqFtp.UseBinary = true;
                FtpWebResponse response = reqFtp.GetResponse() as FtpWebResponse;
                // Closing the response completes the exchange; reaching this point means the
                // server accepted MKD.
                response.Close();
                return true;
            }
            catch 
            { 
                return false; 
            }
        }  

        /// <summary>    
        /// 判断指定的目录是否存在    
        /// </summary>    
        /// <param name="pFtpServerIP">指定的目录地址</param>    
        public static bool DirectoryIsExist(Uri pFtpServerIP, string pFtpUserID, string pFtpPW)
        {
            // Existence is inferred from whether a detailed listing succeeds, not from the
            // listing's contents.
            string[] files = GetFileList(pFtpServerIP, pFtpUserID, pFtpPW);
            if (files == null )
            {
                // Null only comes from GetFileList's catch, i.e. the LIST request or the read
                // failed.
                return false;
            }
            // An empty folder still counts as existing, because an empty listing splits into one
            // empty string, not null.
            return true;
        }  
        #endregion
        #region 获取FTP服务器上的文件列表  
         /// <summary>  
                /// 获取FTP服务器上的文件和目录列表  
                /// </summary>  
                /// <returns></returns>  
                 /// <param name="pFtpServerIP">IP</param>  
                 /// <param name="pFtpUserID">FTP登录的用户名</param>  
                 /// <param name="pFtpPW">FTP登录的密码</param>  
                public static string[] GetFileList(Uri pFtpServerIP, string pFtpUserID, string pFtpPW)
        {
            // Lines are joined with "\n" and split again at the end, so the array always ends with
            // an empty element. Example: lines "a" and "b" give "a\nb\n", which splits into "a",
            // "b", "".
            StringBuilder result = new StringBuilder();
            WebResponse response = null;
            StreamReader reader = null;
            try
            {
                FtpWebRequest reqFTP = (FtpWebRequest)FtpWebRequest.Create(pFtpServerIP);
                //以二进制方式传输文件  
                reqFTP.UseBinary = true;
                reqFTP.Credentials = new NetworkCredential(pFtpUserID, pFtpPW);
                // LIST with details returns one text line per entry in the server's own format;
                // the lines are kept raw.
                reqFTP.Method = WebRequestMethods.Ftp.ListDirectoryDetails;
                response = reqFTP.GetResponse();
                reader = new StreamReader(response.GetResponseStream());
                string line = reader.ReadLine();
                while (line != null)
                {
                    result.Append(line);
                    result.Append("\n");
                    line = reader.ReadLine();
                }
                reader.Close();
                response.Close();
                return result.ToString().Split('\n');
            }
            catch
            {
               // Any failure returns null, which DirectoryIsExist reads as "directory missing".
               return null;
            }
            finally
            {
                // The finally block closes the reader and response when an exception skipped the
                // closes above.
                if (reader != null) reader.Close();
                if (response != null) response.Close();
            }
        }
 

        #endregion
        #region 在远程建立目录

        /// <summary>
        /// 在远程建立目录
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public bool CreateDir(string filePath, string fileName)
        {
            //FTP请求
            FtpWebRequest reqFtp, reqftpd;
            try
            {
                // filePath is taken relative to the FTP root, not under /dravotro as in
                // checkDirectory.
                reqftpd = (FtpWebRequest)FtpWebRequest.Create(new Uri("ftp://" + ftpServerIP + "/" + filePath));
                reqftpd.UseBinary = true;
                //指定从服务器下载或向服务器上传文件时要登录的用户名和密码。
                reqftpd.Credentials = new NetworkCredential(ftpUserID, ftpPassword);

                reqFtp = (FtpWebRequest)FtpWebRequest.Create(new Uri("ftp://" + ftpServerIP + "/" + filePath));
                reqFtp.UseBinary = true;
                //指定从服务器下载或向服务器上传文件时要登录的用户名和密码。
                reqFtp.Credentials = new NetworkCredential(ftpUserID, ftpPassword);
                reqFtp.KeepAlive = false;


                // MKD creates only the last path segment. Unlike CreateDirectory, a failure here
                // shows the exception text to the user.
                reqFtp.Method = WebRequestMethods.Ftp.MakeDirectory;

                reqFtp.UseBinary = true;

                FtpWebResponse response = (FtpWebResponse)reqFtp.GetResponse();
                response.Close();

                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return false;
            }
        }
        #endregion
        #region 上传文件

        /// <summary>
        /// 上传文件
        /// </summary>
        /// <param name="filename"></param>
        /// <param name="prog"></param>
        /// <returns></returns>
        public bool UPloadFile(string filename, ProgressBar prog)
        {

            FtpWebRequest reqFTP;
            FileStream fs = null;
            Stream strm = null;
            try
            {
                // Makes sure dravotro/{Login.serviceuser}/{Login.MainLoginname} exists; if either
                // level can't be created the upload stops, after checkDirectory has shown its
                // message.
                if (!checkDirectory(Login.serviceuser,Login.MainLoginname)) return false;

                string remoteFilepath ="ftp://" + ftpServerIP + "/dravotro/" + Login.serviceuser + "/" + Login.MainLoginname; ;

                prog.Visible = true;
                FileInfo fileInf = new FileInfo(filename);

                // Only the file name part of the local path is kept. Example: C:\docs\a.pdf goes
                // to .../{MainLoginname}/a.pdf.
                reqFTP = (FtpWebRequest)FtpWebRequest.Create(new Uri(remoteFilepath + "/" + fileInf.Name));
                reqFTP.KeepAlive = false;

                reqFTP.UseBinary = true;
                //指定从服务器下载或向服务器上传文件时要登录的用户名和密码。
                reqFTP.Credentials = new NetworkCredential(ftpUserID, ftpPassword);
                //指定服务器对请求的处理方法，包括指示服务器存储文件，向FTP服务器传递文件和该方法通过的args值的STOR值
                reqFTP.Method = WebRequestMethods.Ftp.UploadFile;
                //设置文件大小
                reqFTP.ContentLength = fileInf.Length;

                //设置上传文件的长度
                reqFTP.ContentLength = fileInf.Length;

                // 缓冲大小设置为1KB  
                int bufferSize = 1024;
                byte[] buffer = new byte[bufferSize];
                int contentLen;

                //文件流
                fs = fileInf.OpenRead();

                //获取请求流
                strm = reqFTP.GetRequestStream();

                // The first 1 KB block is read before the loop, so a zero-length file skips the
                // loop and still gets an empty file stored.
                contentLen = fs.Read(buffer, 0, bufferSize);
                int totalBytes = (int)fileInf.Length;
                if (prog != null)
                {
                    prog.Maximum = totalBytes;
                }

                int rc = 0;
                //读取文件并把它发送到FTP服务器上
                while (contentLen != 0)
                {
                    // rc is the running count of bytes sent. Example: a 2500-byte file is sent as
                    // 1024, 1024, 452, and the bar moves to 1024, 2048, 2500 against a Maximum of
                    // 2500.
                    rc = contentLen + rc;
                    strm.Write(buffer, 0, contentLen);
                    if (prog != null)
                    {
                        prog.Value = rc;
                    }
                    contentLen = fs.Read(buffer, 0, bufferSize);
                    // Pumps the UI message queue between blocks so the progress bar repaints while
                    // the copy runs on the UI thread.
                    Application.DoEvents();
                }
                // The request stream must be closed before GetResponse so the server sees the end
                // of the upload and sends its final status; a rejected store surfaces as an
                // exception there.
                strm.Close();
                fs.Close();

                //发送请求并获取相关资源。
                FtpWebResponse response = (FtpWebResponse)reqFTP.GetResponse();
                response.Close();
                prog.Visible = false;
                return true;
            }
            catch (Exception ex)
            {             
                // Shows the error over the current active form, then hides the progress bar.
                MessageBox.Show(Form.ActiveForm, "上传失败，原因:" + ex.Message);                
                prog.Visible = false;
                return false;
            }
            finally
            {
                // The finally block releases the local file and request stream when an exception
                // skipped the closes above.
                if (strm != null) strm.Close();
                if (fs != null) fs.Close();
            }

        }
        #endregion
        #region 下载文件
        /// <summary>
        /// 下载文件
        /// </summary>
        /// <param name="filePath">服务器文档的路径</param>
        /// <param name="fileName">本地文件路径</param>
        /// <param name="prog"></param>
        /// <returns></returns>
        public bool ftpDownload(string filePath, string fileName, ProgressBar prog)
        {
            FtpWebRequest reqFtp, request;
            FileStream outputStream = null;
            FtpWebResponse response1 = null;
            Stream ftpStream = null;
            try
            {
                prog.Visible = true;
                // FileMode.Create makes or truncates the local target before any network call.
                outputStream = new FileStream(fileName, FileMode.Create);



                // filePath is relative to the FTP root. Two request objects are made because an
                // FtpWebRequest gives only one response: the first is used for SIZE, the second
                // for RETR.
                request = (FtpWebRequest)FtpWebRequest.Create(new Uri("ftp://" + ftpServerIP + "/" + filePath));
                request.UseBinary = true;
                request.Credentials = new NetworkCredential(ftpUserID, ftpPassword);

                reqFtp = (FtpWebRequest)FtpWebRequest.Create(new Uri("ftp://" + ftpServerIP + "/" + filePath));
                reqFtp.UseBinary = true;
                reqFtp.Credentials = new NetworkCredential(ftpUserID, ftpPassword);

                //获取要下载的文件大小
                request.Method = WebRequestMethods.Ftp.GetFileSize;

                FtpWebResponse response = (FtpWebResponse)request.GetResponse();
                // SIZE returns the remote byte count in ContentLength; it sets the progress range
                // before any data arrives.
                long fileSize = response.ContentLength;
                response.Close();

                reqFtp.Method = WebRequestMethods.Ftp.DownloadFile;

                response1 = (FtpWebResponse)reqFtp.GetResponse();
                ftpStream = response1.GetResponseStream();

                //将要下载的项目长度
                if (prog != null)
                {
                    prog.Maximum = (int)fileSize;
                }
                long totalbytes = 0;
                int bufferSize = 2048;
                int readCount;
                byte[] buffer = new byte[bufferSize];
                // 2 KB blocks are copied until Read returns 0, which marks the end of the remote
                // file.
                readCount = ftpStream.Read(buffer, 0, bufferSize);
                while (readCount > 0)
                {
                    // totalbytes counts the bytes written so far. Example: a 5000-byte file
                    // arrives as 2048, 2048, 904, and the bar moves to 2048, 4096, 5000.
                    totalbytes = readCount + totalbytes;
                    Application.DoEvents();
                    outputStream.Write(buffer, 0, readCount);
                    //将已下载的显示  

                    if (prog != null)
                    {
                        prog.Value = (int)totalbytes;
                    }
                    readCount = ftpStream.Read(buffer, 0, bufferSize);
                    Application.DoEvents();
                }

                ftpStream.Close();
                outputStream.Close();
                response1.Close();
                prog.Visible = false;
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);

                prog.Visible = false;
                return false;
            }
            finally
            {
                // The finally block closes the FTP stream, local file and RETR response when an
                // exception skipped the closes above.
                if (ftpStream != null) ftpStream.Close();
                if (outputStream != null) outputStream.Close();
                if (response1 != null) response1.Close();
            }
        }

        /// <summary>    
        /// 获取已经上传的文件长度 指定文件大小
        /// </summary>    
        /// <param name="filename"></param>    
        /// <param name="remoteFilepath"></param>    
        /// <returns>0,文件不存在或获取失败</returns>    
        public long GetFileSize(string filename, string remoteFilepath)
        {
            // Stays 0 unless the SIZE reply arrives, so "no such file", "size unknown" and an
            // empty remote file all return 0.
            long fileSize = 0;
            try
            {
                FtpWebRequest reqFtp;
                string ftpFullPath;

                // The local path only supplies the file name; the local file need not exist.
                FileInfo fileInf = new FileInfo(filename);

                if (remoteFilepath.Length == 0)
                {
                    //没指定要存储目录则下载至ftp上的主目录   
                    ftpFullPath = "ftp://" + ftpServerIP + "/" + fileInf.Name;
                }
                else
                {
                    //用户已指定remoteFilepath绝对路径    
                    ftpFullPath = "ftp://" + ftpServerIP + "/" + remoteFilepath + "/" + fileInf.Name;
                }
                reqFtp = (FtpWebRequest)FtpWebRequest.Create(ftpFullPath);

                reqFtp.KeepAlive = false;
                reqFtp.UseBinary = true;
                reqFtp.Credentials = new NetworkCredential(ftpUserID, ftpPassword);
                reqFtp.Method = WebRequestMethods.Ftp.GetFileSize;

                FtpWebResponse response = (FtpWebResponse)reqFtp.GetResponse();
                // ContentLength of a SIZE reply is the size the server reports for the file.
                fileSize = response.ContentLength;
                response.Close();
                return fileSize;

            }
            catch (Exception ex)
            {
                return 0;
            }
        }
        #endregion
        #region 断点下载

        /// <summary>
        /// 断点下载
        /// </summary>
        /// <param name="remoteFileName">远程文件名</param>
        /// <param name="localFileName">本地文件名</param>
        /// <param name="ifCredential">是否登录</param>
        /// <param name="size">已经下载大小</param>
        /// <param name="updateProgress">下载进度条控制backgroundworker进度事件的ReportProgress方法</param>
        /// <returns></returns>
        public Boolean FtpBrokenDownload(string remoteFileName, string localFileName, Boolean ifCredential, Int64 size, Action<int, int> updateProgress = null)
        {
            FtpWebRequest reqFtp, request;
            Stream ftpStream = null;
            FtpWebResponse response1 = null;
            FileStream outputStream = null;
            try
            {
                // Append opens or creates the local file and writes at its end. For a correct
                // resume, size should equal that file's current length.
                outputStream = new FileStream(localFileName, FileMode.Append);  //追加文件
                if (ftpServerIP == null || ftpServerIP.Trim().Length == 0)
                {
                    throw new Exception("ftp下载目标服务器地址未设置！");
                }
                // remoteFileName is relative to the FTP root.
                Uri u = new Uri("ftp://" + ftpServerIP + "/" + remoteFileName);
                request = (FtpWebRequest)FtpWebRequest.Create(u);
                request.UseBinary = true;
                // ContentOffset makes the request start at byte size of the remote file. It is set
                // on both requests, but the SIZE reply still reports the whole file.
                request.ContentOffset = size;

                reqFtp = (FtpWebRequest)FtpWebRequest.Create(u);
                reqFtp.UseBinary = true;
                reqFtp.KeepAlive = false;
                reqFtp.ContentOffset = size;

                // When ifCredential is false, neither request gets the class's login.
                if (ifCredential)
                {
                    request.Credentials = new NetworkCredential(ftpUserID, ftpPassword);
                    reqFtp.Credentials = new NetworkCredential(ftpUserID, ftpPassword);
                }

                request.Method = WebRequestMethods.Ftp.GetFileSize;   //请求文件大小方法  SIZE

                FtpWebResponse response = (FtpWebResponse)request.GetResponse();
                long fileSize = response.ContentLength;
                response.Close();

                reqFtp.Method = WebRequestMethods.Ftp.DownloadFile;       //下载文件方法  RETR

                response1 = (FtpWebResponse)reqFtp.GetResponse();
                ftpStream = response1.GetResponseStream();
                //将要下载的文件大小通知上层方法
                if (updateProgress != null)
                {
                    // The first call reports the full remote size with 0 done, before any data is
                    // read.
                    updateProgress((int)fileSize, 0);
                }

                long totalbytes = 0;
                int bufferSize = 2048;
                int readCount;
                byte[] buffer = new byte[bufferSize];
                readCount = ftpStream.Read(buffer, 0, bufferSize);
                while (readCount > 0)
                {
                    // totalbytes counts only bytes fetched in this call. Example: remote 5000
                    // bytes, size 1000: the server sends 4000 bytes, appended after the existing
                    // 1000, and the last call is updateProgress(5000, 4000).
                    totalbytes = readCount + totalbytes;
                    outputStream.Write(buffer, 0, readCount);
                    //将已下载的显示  
                    if (updateProgress != null)
                    {
                        updateProgress((int)fileSize, (int)totalbytes);
                    }
                    readCount = ftpStream.Read(buffer, 0, bufferSize);
                }
                ftpStream.Close();
                outputStream.Close();
                response1.Close();
                return true;
            }
            catch (Exception ex)
            {
                // Any failure, including an empty server address, gives false with no message;
                // data already appended stays in the local file.
                return false;
            }
            finally
            {
                if (ftpStream != null)
                {
                    ftpStream.Close();
                }
                if (outputStream != null)
                {
                    outputStream.Close();
                }
                if (response1 != null)
                {
                    response1.Close();
                }
            }
        }
        #endregion
        #region 删除文件
        /// <summary>
        /// 从FTP服务器上删除文件
        /// </summary>
        /// <param name="filePath">服务器文件路径</param>
        /// <param name="fileName">文件</param>
        /// <returns></returns>
        public bool ftpDelete(string filePath, string fileName)
        {
            FtpWebResponse response = null;
            FtpWebRequest reqFtp = null;
            Stream ftpStream = null;
            Stream outputStream = null;
            try
            {
                // The URI comes only from filePath, taken relative to the FTP root.
                reqFtp = (FtpWebRequest)FtpWebRequest.Create(new Uri("ftp://" + ftpServerIP + "/" + filePath));

                reqFtp.Credentials = new NetworkCredential(ftpUserID, ftpPassword);
                reqFtp.KeepAlive = false;
                // DELE removes a single file.
                reqFtp.Method = WebRequestMethods.Ftp.DeleteFile;

                response = (FtpWebResponse)reqFtp.GetResponse();
                // The method returns true once the server has answered DELE without error; the
                // finally block closes that response.
                return true;
            }
            catch (Exception ex)
            {
                // A refused delete or a connection failure gives false without a message.
                return false;
            }
            finally
            {
                //关闭所有连接。
                if (response != null) response.Close();
                if (ftpStream != null) ftpStream.Close();
                if (outputStream != null) outputStream.Close();
            }
        }
        #endregion
    }
}
