/*
 * Wraps calls to an ASMX web service for login, counts, function and report lists, record lists,
 * record and workflow detail, workflow approval and report links. Each request method builds a URL
 * under the server address and sends a synchronous GET; login alone POSTs a JSON body. It reads
 * the whole reply, strips an outer wrapper with TrimJsonStr and parses the inner JSON envelope.
 * For most calls a ServiceResult of 0 marks a service-side failure, while the workflow calls
 * succeed only on 1. Errors while sending, reading or parsing are caught: they set the shared
 * static Message and the method returns a default value. GetFuncDetail also caches relation arrays
 * that the GetRelation accessors return later.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.IO;

using Newtonsoft.Json.Linq;

using System.Json;


namespace VELSAVEL
{
    public class WebService
    {
        /// <summary>
        /// Shared by every method and reset to empty at the start of each request call, so it only
        /// describes the latest call. Being static, concurrent calls overwrite each other's value.
        /// Read it through GetMessage right after the call returns.
        /// </summary>
        static string Message;

        /// <summary>
        /// Set only by a successful GetFuncDetail and cleared by GetTestDetail; every other call
        /// leaves them as they were.
        /// </summary>
        static JsonArray xRelationFuncTag;
        static JsonArray xRelationFuncName;
        static JsonArray xRelationSystemType;
        static JsonArray xRelationCount;

        /// <summary>
        /// Every field and method here is static, so an instance carries no state.
        /// </summary>
        public WebService()
        {
        }

        public static string GetMessage()
        {
            return Message;
        }

        public static JsonArray GetRelationFuncTag()
        {
            return xRelationFuncTag;
        }

        public static JsonArray GetRelationFuncName()
        {
            return xRelationFuncName;
        }

        public static JsonArray GetRelationSystemType()
        {
            return xRelationSystemType;
        }

        public static JsonArray GetRelationCount()
        {
            return xRelationCount;
        }

        //靜態：若交易採Application處理需要為靜態
        /// <summary>
        /// 登錄（Post）--> 取得 SessionGuid
        /// </summary>
        /// <param name="sServer"> 傳入WebService位址 </param>
        /// <param name="sID"> 使用者ID </param>
        /// <param name="sPassword"> 使用者密碼 </param>
        /// <param name="sCompanyID"> 公司別 </param>
        /// <param name="sTokenKey"> TokenKey </param>
        /// <returns></returns>
        public static string CheckLoginData(string sServer,string sID, string sPassword, string sCompanyID,string sTokenKey)
        {
            // Stays empty on a service failure or an exception. It becomes null if a successful
            // reply lacks a SessionGuid field.
            string rSessionGuid = string.Empty;

            //URL格式：http://<Server>/Services/AndroidService.asmx/Login，<參數> 以 JSON 放在 POST 內容，不放網址
            string urlStr = sServer + "/Services/AndroidService.asmx/Login";
            // Credentials travel in the JSON body, not the URL; Lang is always sent as 0.
            string parStr = new JObject { { "UserID", sID }, { "Password", sPassword }, { "CompanyID", sCompanyID }, { "Lang", 0 }, { "TokenKey", sTokenKey } }.ToString();

            WebRequest request = WebRequest.Create(urlStr);
            request.ContentType = "application/json; charset=utf-8";
            request.Method = "POST";

            // Cleared before the try, so a successful call leaves Message empty.
            Message = string.Empty;

            try
            {
                // The request body is written and its stream closed before GetResponse is called,
                // the order WebRequest needs for a POST.
                using (StreamWriter streamWriter = new StreamWriter(request.GetRequestStream()))
                    streamWriter.Write(parStr);
                using (HttpWebResponse httpWebResponse = request.GetResponse() as HttpWebResponse)
                {
                    // A non-OK status is only logged; the body is still read and parsed, and any
                    // parse failure lands in the catch.
                    if (httpWebResponse.StatusCode != HttpStatusCode.OK)
                    {
                        Console.Out.WriteLine("Error fetching data. Server returned status code: {0}", httpWebResponse.StatusCode);
                    }
                    using (StreamReader streamReader = new StreamReader(httpWebResponse.GetResponseStream()))
                    {
                        var js = streamReader.ReadToEnd();

                        string txtData = TrimJsonStr(js, 0);
                        JObject jbj = JObject.Parse(txtData);

                        // A missing or non-numeric ServiceResult makes this cast throw, which is
                        // caught below.
                        var serviceResult = (int)jbj["ServiceResult"];
                        if (serviceResult == 0)
                        {
                            Message = (String)jbj["Message"];
                            return rSessionGuid;
                        }

                        rSessionGuid = (String)jbj["SessionGuid"];
                    }
                }
            }
            catch
            {
                // This bare catch replaces any exception detail with one fixed message, whereas
                // the other methods store e.Message.
                Message = "無法建立連線";
            }

            //回傳為SessionGuid，呼叫端需判斷null
            return rSessionGuid;
        }

        /// <summary>
        /// 取得筆數（Get）
        /// </summary>
        /// <param name="sServer"> 傳入WebService位址 </param>
        /// <param name="sSessionGuid"> 使用者Session </param>
        /// <param name="iSystemType"> 目前系統類別 ex:01-銷售,02-訂貨,03-倉庫,04-會員 </param>
        /// <param name="sFuncTag"> 功能代號 </param>
        /// <returns></returns>
        public static int GetFuncTagCounts(string sServer, string sSessionGuid, int iSystemType, string sFuncTag)
        {
            // -1 is returned both for a service failure and for any exception; Message tells the
            // two apart.
            int rCounts = -1;
            //URL格式：http://<Server>/Services/AppWebService.asmx/GetCounts?<參數> 
            string urlStr = sServer + "/Services/AppWebService.asmx/GetCounts?";
            // Values get literal double quotes but no URL encoding. For example, session abc, type
            // 2 and tag X give SessionGuid="abc"&FuncSystemType=2&FuncTag="X". This endpoint takes
            // FuncSystemType where the others take SystemType.
            string parStr = String.Format("SessionGuid=\"{0}\"&FuncSystemType={1}&FuncTag=\"{2}\"", sSessionGuid, iSystemType, sFuncTag);

            urlStr += parStr;


            WebRequest request = WebRequest.Create(urlStr);
            request.ContentType = "application/json; charset=utf-8";
            request.Method = "GET";

            Message = string.Empty;

            try
            {
                using (HttpWebResponse httpWebResponse = request.GetResponse() as HttpWebResponse)
                {
                    if (httpWebResponse.StatusCode != HttpStatusCode.OK)
                    {
                        Console.Out.WriteLine("Error fetching data. Server returned status code: {0}", httpWebResponse.StatusCode);
                    }
                    using (StreamReader streamReader = new StreamReader(httpWebResponse.GetResponseStream()))
                    {
                        var js = streamReader.ReadToEnd();

                        string txtData = TrimJsonStr(js, 0);
                        JObject jbj = JObject.Parse(txtData);

                        var serviceResult = (int)jbj["ServiceResult"];
                        if (serviceResult == 0)
                        {
                            Message = (String)jbj["Message"];
                            return rCounts;
                        }

                        // A missing Counts field throws here and is caught, leaving -1.
                        rCounts = (int)jbj["Counts"];
                    }
                }
            }
            catch (Exception e)
            {
                Message = e.Message;
            }

            return rCounts;
        }


        static public List<Func> GetFuncList(string sServer, string sSessionGuid, int iAppFunctionType)
        {
            //URL格式：http://<Server>/Services/AndroidService.asmx/GetFuncSettings?<參數> 
            string urlStr = sServer + "/Services/AndroidService.asmx/GetFuncSettings?";
            string parStr = String.Format("SessionGuid=\"{0}\"&AppFunctionType={1}", sSessionGuid, iAppFunctionType);

            //sAppFunctionType為功能清單總類 01-業務  02-採購  03-庫存  04-會員  99-新聞             

            urlStr += parStr;

            WebRequest request = WebRequest.Create(urlStr);
            request.ContentType = "application/json; charset=utf-8";
            request.Method = "GET";

            Message = string.Empty;
            // Created before the try so that it is still returned, empty, when an exception
            // occurs.
            List<Func> list = new List<Func>();
            try
            {
                using (HttpWebResponse httpWebResponse = request.GetResponse() as HttpWebResponse)
                {
                    if (httpWebResponse.StatusCode != HttpStatusCode.OK)
                    {
                        Console.Out.WriteLine("Error fetching data. Server returned status code: {0}", httpWebResponse.StatusCode);
                    }
                    using (StreamReader streamReader = new StreamReader(httpWebResponse.GetResponseStream()))
                    {
                        var js = streamReader.ReadToEnd();

                        string txtData = TrimJsonStr(js, 0);
                        JObject jbj = JObject.Parse(txtData);

                        var serviceResult = (int)jbj["ServiceResult"];
                        if (serviceResult == 0)
                        {
                            Message = (string)jbj["Message"];
                            return list;
                        }

                        // Result is serialized back to text and then deserialized into typed
                        // objects, matching JSON property names to Func's properties. A null or
                        // missing Result yields a null list rather than an empty one.
                        list = Newtonsoft.Json.JsonConvert.DeserializeObject<List<Func>>(
                            Newtonsoft.Json.JsonConvert.SerializeObject(jbj["Result"]));

                    }
                }
            }
            catch (Exception e)
            {
                Message = e.Message;
            }

            return list;
        }


        /// <summary>
        /// Same envelope handling as GetFuncList, but returns FuncData records for one function tag
        /// with no filters.
        /// </summary>
        static public List<FuncData> GetFuncData(string sServer, string sSessionGuid, int iSystemType, string sFuncTag)
        {
            //URL格式：http://<Server>/Services/AndroidService.asmx/GetFormList?<參數> 
            string urlStr = sServer + "/Services/AndroidService.asmx/GetFormList?";
            string parStr = String.Format("SessionGuid=\"{0}\"&SystemType={1}&FuncTag=\"{2}\"", sSessionGuid, iSystemType, sFuncTag);

            urlStr += parStr;

            WebRequest request = WebRequest.Create(urlStr);
            request.ContentType = "application/json; charset=utf-8";
            request.Method = "GET";

            Message = string.Empty;
            List<FuncData> list = new List<FuncData>();
            try
            {
                using (HttpWebResponse httpWebResponse = request.GetResponse() as HttpWebResponse)
                {
                    if (httpWebResponse.StatusCode != HttpStatusCode.OK)
                    {
                        Console.Out.WriteLine("Error fetching data. Server returned status code: {0}", httpWebResponse.StatusCode);
                    }
                    using (StreamReader streamReader = new StreamReader(httpWebResponse.GetResponseStream()))
                    {
                        var js = streamReader.ReadToEnd();

                        string txtData = TrimJsonStr(js, 0);
                        JObject jbj = JObject.Parse(txtData);

                        var serviceResult = (int)jbj["ServiceResult"];
                        if (serviceResult == 0)
                        {
                            Message = (string)jbj["Message"];
                            return list;
                        }

                        list = Newtonsoft.Json.JsonConvert.DeserializeObject<List<FuncData>>(
                            Newtonsoft.Json.JsonConvert.SerializeObject(jbj["Result"]));
                    }
                }
            }
            catch (Exception e)
            {
                Message = e.Message;
            }

            return list;
        }



        /// <summary>
        /// Used by FuncListData, which groups rows in the order returned here.
        /// </summary>
        static public List<FuncData> GetFuncData2(string sServer, string sSessionGuid, int iSystemType, string sFuncTag, string sGroupBy, string sMainTag, string sSubTag)
        {
            //URL格式：http://<Server>/Services/AndroidService.asmx/GetFormList2?<參數> 
            string urlStr = sServer + "/Services/AndroidService.asmx/GetFormList2?";
            // The three filter values pass through QueryValue, so they are JSON-quoted and
            // URL-encoded, while SessionGuid and FuncTag only get raw quotes. For example, MainTag
            // A&B becomes FilterMainTag=%22A%26B%22.
            string parStr = String.Format("SessionGuid=\"{0}\"&SystemType={1}&FuncTag=\"{2}\"" +
                "&FilterGroupBy={3}&FilterMainTag={4}&FilterSubTag={5}"
                , sSessionGuid, iSystemType, sFuncTag, QueryValue(sGroupBy), QueryValue(sMainTag), QueryValue(sSubTag));

            urlStr += parStr;

            WebRequest request = WebRequest.Create(urlStr);
            request.ContentType = "application/json; charset=utf-8";
            request.Method = "GET";

            Message = string.Empty;
            List<FuncData> list = new List<FuncData>();
            try
            {
                using (HttpWebResponse httpWebResponse = request.GetResponse() as HttpWebResponse)
                {
                    if (httpWebResponse.StatusCode != HttpStatusCode.OK)
                    {
                        Console.Out.WriteLine("Error fetching data. Server returned status code: {0}", httpWebResponse.StatusCode);
                    }
                    using (StreamReader streamReader = new StreamReader(httpWebResponse.GetResponseStream()))
                    {
                        var js = streamReader.ReadToEnd();

                        string txtData = TrimJsonStr(js, 0);
                        JObject jbj = JObject.Parse(txtData);

                        var serviceResult = (int)jbj["ServiceResult"];
                        if (serviceResult == 0)
                        {
                            Message = (string)jbj["Message"];
                            return list;
                        }

                        list = Newtonsoft.Json.JsonConvert.DeserializeObject<List<FuncData>>(
                            Newtonsoft.Json.JsonConvert.SerializeObject(jbj["Result"]));
                    }
                }
            }
            catch (Exception e)
            {
                Message = e.Message;
            }

            return list;
        }



        static public JsonObject GetFuncDetail(string sServer, string sSessionGuid, int iSystemType, string sFuncTag, string sID)
        {
            //URL格式：http://<Server>/Services/AndroidService.asmx/DoMove?<參數> 
            string urlStr = sServer + "/Services/AndroidService.asmx/DoMove?";
            // BillID carries the record ID passed in as sID.
            string parStr = String.Format("SessionGuid=\"{0}\"&SystemType={1}&FuncTag=\"{2}\"&BillID=\"{3}\"", sSessionGuid, iSystemType, sFuncTag, sID);

            urlStr += parStr;

            WebRequest request = WebRequest.Create(urlStr);
            request.ContentType = "application/json; charset=utf-8";
            request.Method = "GET";

            Message = string.Empty;

            // The method returns one of three things: the whole envelope on a service failure
            // (still holding ServiceResult and Message), the inner Result object on success, or
            // null after an exception.
            JsonObject jbj;
            try
            {
                using (HttpWebResponse httpWebResponse = request.GetResponse() as HttpWebResponse)
                {
                    if (httpWebResponse.StatusCode != HttpStatusCode.OK)
                    {
                        Console.Out.WriteLine("Error fetching data. Server returned status code: {0}", httpWebResponse.StatusCode);
                    }

                    using (StreamReader streamReader = new StreamReader(httpWebResponse.GetResponseStream()))
                    {
                        var js = streamReader.ReadToEnd();

                        string txtData = TrimJsonStr(js, 0);
                        // The return type is System.Json's JsonObject, so parsing here uses
                        // System.Json rather than Json.NET.
                        jbj = (JsonObject)JsonObject.Parse(txtData);

                        var serviceResult = (int)jbj["ServiceResult"];
                        if (serviceResult == 0)
                        {
                            Message = (String)jbj["Message"];
                            return jbj;
                        }

                        // Relation arrays are cached only on success. A failed call leaves the
                        // previous detail's arrays in place.
                        xRelationFuncTag = (JsonArray)jbj["RelationFuncTag"];
                        xRelationFuncName = (JsonArray)jbj["RelationFuncName"];
                        xRelationSystemType = (JsonArray)jbj["RelationSystemType"];
                        xRelationCount = (JsonArray)jbj["RelationFuncCount"];

                        // Result is reparsed from its text so a standalone JsonObject is returned.
                        // If Result is not a JSON object, the cast throws and the catch returns
                        // null.
                        return (JsonObject)JsonObject.Parse(jbj["Result"].ToString());
                    }
                }
            }
            catch (Exception e)
            {
                jbj = null;
                Message = e.Message;
            }
            return jbj;
        }

        static public List<FuncData> GetRelaData(string sServer, string sSessionGuid, int iSystemType, string sFuncTag, int iFSystemType, string sFFuncTag, string sFBillID)
        {
            //URL格式：http://<Server>/Services/AndroidService.asmx/GetRelationFormList?<參數> 
            string urlStr = sServer + "/Services/AndroidService.asmx/GetRelationFormList?";
            // Sends two system type and function tag pairs, a plain pair and a Filter pair, plus
            // FilterBillID. The string values get raw quotes and the integers are written bare.
            string parStr = String.Format("SessionGuid=\"{0}\"&SystemType={1}&FuncTag=\"{2}\"&FilterSystemType={3}&FilterFuncTag=\"{4}\"&FilterBillID=\"{5}\"",
                                          sSessionGuid, iSystemType, sFuncTag, iFSystemType, sFFuncTag, sFBillID);

            urlStr += parStr;

            WebRequest request = WebRequest.Create(urlStr);
            request.ContentType = "application/json; charset=utf-8";
            request.Method = "GET";

            Message = string.Empty;
            List<FuncData> list = new List<FuncData>();
            try
            {
                using (HttpWebResponse httpWebResponse = request.GetResponse() as HttpWebResponse)
                {
                    if (httpWebResponse.StatusCode != HttpStatusCode.OK)
                    {
                        Console.Out.WriteLine("Error fetching data. Server returned status code: {0}", httpWebResponse.StatusCode);
                    }
                    using (StreamReader streamReader = new StreamReader(httpWebResponse.GetResponseStream()))
                    {
                        var js = streamReader.ReadToEnd();

                        string txtData = TrimJsonStr(js, 0);
                        JObject jbj = JObject.Parse(txtData);

                        var serviceResult = (int)jbj["ServiceResult"];
                        if (serviceResult == 0)
                        {
                            Message = (string)jbj["Message"];
                            return list;
                        }

                        list = Newtonsoft.Json.JsonConvert.DeserializeObject<List<FuncData>>(
                            Newtonsoft.Json.JsonConvert.SerializeObject(jbj["Result"]));
                    }
                }
            }
            catch (Exception e)
            {
                Message = e.Message;
            }

            return list;
        }



        /// <summary>
        /// Returns true only when ServiceResult is exactly 1. Any other value, including 0, stores
        /// the service's Message and returns false.
        /// </summary>
        static public bool WorkflowAgree(string xServer, string xSessionGuid, int xSystemType, string xFuncTag, string xID, string xNote)
        {
            //URL格式：http://<Server>/Services/AndroidService.asmx/WorkflowAgree?<參數> 
            string urlStr = xServer + "/Services/AndroidService.asmx/WorkflowAgree?";
            // Unlike the list calls, SystemType is quoted here. Only the opinion text goes through
            // QueryValue, so free text containing spaces or ampersands survives in the query
            // string.
            string parStr = String.Format("SessionGuid=\"{0}\"&SystemType=\"{1}\"&FuncTag=\"{2}\"&BillID=\"{3}\"&Opinion={4}"
                                                , xSessionGuid, xSystemType, xFuncTag, xID, QueryValue(xNote));

            urlStr += parStr;

            WebRequest request = WebRequest.Create(urlStr);
            request.ContentType = "application/json; charset=utf-8";
            request.Method = "GET";

            Message = string.Empty;

            try
            {
                using (HttpWebResponse httpWebResponse = request.GetResponse() as HttpWebResponse)
                {
                    if (httpWebResponse.StatusCode != HttpStatusCode.OK)
                    {
                        Console.Out.WriteLine("Error fetching data. Server returned status code: {0}", httpWebResponse.StatusCode);
                    }
                    using (StreamReader streamReader = new StreamReader(httpWebResponse.GetResponseStream()))
                    {
                        var js = streamReader.ReadToEnd();

                        string txtData = TrimJsonStr(js, 0);
                        JObject jbj = JObject.Parse(txtData);

                        var serviceResult = (int)jbj["ServiceResult"];
                        if (serviceResult == 1)
                        {
                            return true;
                        }

                        Message = (string)jbj["Message"];
                    }
                }
            }
            catch (Exception e)
            {
                Message = e.Message;
            }
            return false;
        }

        /// <summary>
        /// Mirrors WorkflowAgree against the WorkflowUnAgree endpoint, with the same rule that only
        /// ServiceResult 1 counts as success.
        /// </summary>
        static public bool WorkflowUnAgree(string xServer, string xSessionGuid, int xSystemType, string xFuncTag, string xID, string xNote)
        {
            //URL格式：http://<Server>/Services/AndroidService.asmx/WorkflowUnAgree?<參數> 
            string urlStr = xServer + "/Services/AndroidService.asmx/WorkflowUnAgree?";
            string parStr = String.Format("SessionGuid=\"{0}\"&SystemType=\"{1}\"&FuncTag=\"{2}\"&BillID=\"{3}\"&Opinion={4}"
                                                , xSessionGuid, xSystemType, xFuncTag, xID, QueryValue(xNote));

            urlStr += parStr;

            WebRequest request = WebRequest.Create(urlStr);
            request.ContentType = "application/json; charset=utf-8";
            request.Method = "GET";

            Message = string.Empty;

            try
            {
                using (HttpWebResponse httpWebResponse = request.GetResponse() as HttpWebResponse)
                {
                    if (httpWebResponse.StatusCode != HttpStatusCode.OK)
                    {
                        Console.Out.WriteLine("Error fetching data. Server returned status code: {0}", httpWebResponse.StatusCode);
                    }
                    using (StreamReader streamReader = new StreamReader(httpWebResponse.GetResponseStream()))
                    {
                        var js = streamReader.ReadToEnd();

                        string txtData = TrimJsonStr(js, 0);
                        JObject jbj = JObject.Parse(txtData);

                        var serviceResult = (int)jbj["ServiceResult"];
                        if (serviceResult == 1)
                        {
                            return true;
                        }

                        Message = (string)jbj["Message"];
                    }
                }
            }
            catch (Exception e)
            {
                Message = e.Message;
            }
            return false;
        }


        /// <summary>
        /// Sends only the session. Like the other list calls, it returns an empty list on a service
        /// failure or an exception.
        /// </summary>
        static public List<Flow> GetMyFlowList(string xServer, string xSessionGuid)
        {
            //URL格式：http://<Server>/Services/AndroidService.asmx/GetWorkflowStatusDataForMobile?<參數> 
            string urlStr = xServer + "/Services/AndroidService.asmx/GetWorkflowStatusDataForMobile?";
            string parStr = String.Format("SessionGuid=\"{0}\"", xSessionGuid);

            urlStr += parStr;

            WebRequest request = WebRequest.Create(urlStr);
            request.ContentType = "application/json; charset=utf-8";
            request.Method = "GET";

            Message = string.Empty;

            List<Flow> list = new List<Flow>();
            try
            {
                using (HttpWebResponse httpWebResponse = request.GetResponse() as HttpWebResponse)
                {
                    if (httpWebResponse.StatusCode != HttpStatusCode.OK)
                    {
                        Console.Out.WriteLine("Error fetching data. Server returned status code: {0}", httpWebResponse.StatusCode);
                    }
                    using (StreamReader streamReader = new StreamReader(httpWebResponse.GetResponseStream()))
                    {
                        var js = streamReader.ReadToEnd();

                        string txtData = TrimJsonStr(js, 0);
                        JObject jbj = JObject.Parse(txtData);

                        var serviceResult = (int)jbj["ServiceResult"];
                        if (serviceResult == 0)
                        {
                            Message = (string)jbj["Message"];
                            return list;
                        }

                        list = Newtonsoft.Json.JsonConvert.DeserializeObject<List<Flow>>(
                            Newtonsoft.Json.JsonConvert.SerializeObject(jbj["Result"]));
                    }
                }
            }
            catch (Exception e)
            {
                Message = e.Message;
            }

            return list;
        }


        /// <summary>
        /// Same flow as GetFuncDetail against DoFlowMove. It does not touch the cached relation
        /// arrays, so they keep whatever the last GetFuncDetail or GetTestDetail left.
        /// </summary>
        static public JsonObject GetFlowDetail(string xServer, string xSessionGuid, int xSystemType, string xFuncTag, string xID)
        {
            //URL格式：http://<Server>/Services/AndroidService.asmx/DoFlowMove?<參數> 
            string urlStr = xServer + "/Services/AndroidService.asmx/DoFlowMove?";
            string parStr = String.Format("SessionGuid=\"{0}\"&SystemType=\"{1}\"&FuncTag=\"{2}\"&BillID=\"{3}\"", xSessionGuid, xSystemType, xFuncTag, xID);

            urlStr += parStr;

            WebRequest request = WebRequest.Create(urlStr);
            request.ContentType = "application/json; charset=utf-8";
            request.Method = "GET";

            Message = string.Empty;

            JsonObject jbj;
            try
            {
                using (HttpWebResponse httpWebResponse = request.GetResponse() as HttpWebResponse)
                {
                    if (httpWebResponse.StatusCode != HttpStatusCode.OK)
                    {
                        Console.Out.WriteLine("Error fetching data. Server returned status code: {0}", httpWebResponse.StatusCode);
                    }
                    using (StreamReader streamReader = new StreamReader(httpWebResponse.GetResponseStream()))
                    {
                        var js = streamReader.ReadToEnd();

                        string txtData = TrimJsonStr(js, 0);
                        jbj = (JsonObject)JsonObject.Parse(txtData);

                        var serviceResult = (int)jbj["ServiceResult"];
                        if (serviceResult == 0)
                        {
                            Message = (String)jbj["Message"];
                            return jbj;
                        }

                        return (JsonObject)JsonObject.Parse(jbj["Result"].ToString());
                    }
                }
            }
            catch (Exception e)
            {
                jbj = null;
                Message = e.Message;
            }
            return jbj;
        }

        /// <summary>
        /// Every call in this class passes 0 for xtype.
        /// </summary>
        static public string TrimJsonStr(string xData,int xtype)
        {
            //去除左括號[{“Result” “Result':
            //去除右括號}]	

            string rData ;

            // xtype 0 drops 7 leading and 4 trailing characters; any other value drops 8 and 5.
            // For example, a 30-character body with xtype 0 keeps the 19 characters starting at
            // index 7. A body shorter than 11 characters (13 for the other type) makes Substring
            // throw, and in the request methods that exception lands in their catch.
            if(xtype == 0)
                rData = xData.Substring(7, xData.Length - 11);
            else
                rData = xData.Substring(8, xData.Length - 13);

            //還原 JSON 字串的跳脫字元（\" \\ \n \uXXXX）
            rData = (string)JToken.Parse("\"" + rData + "\"");

            return rData;
        }

        //參數值：JSON 字串，再做 URL 編碼
        static string QueryValue(string xValue)
        {
            // For example, the value a b becomes %22a%20b%22: first quoted as a JSON string, then
            // percent-encoded.
            return Uri.EscapeDataString(Newtonsoft.Json.JsonConvert.ToString(xValue));
        }

        /// <summary>
        /// Returns a fixed embedded detail document without a network call. It first clears the
        /// relation arrays so the accessors report no relations for this document.
        /// </summary>
        public static JsonObject GetTestDetail()
        {
            xRelationFuncTag = null;
            xRelationFuncName = null;
            xRelationSystemType = null;
            xRelationCount = null;

            string Str = "{\"title\": \"客戶資料\", \"sections\": [{\"header\": \"\", \"elements\": [{\"value\": \"0072\", \"lines\": \"3\", \"linebreak\": \"word-wrap\", \"type\": \"string\", \"caption\": \"客戶編號\"}, {\"value\": \"範例公司\", \"lines\": \"3\", \"linebreak\": \"word-wrap\", \"type\": \"string\", \"caption\": \"客戶全稱\"}, {\"value\": \"tel://0212345678\", \"lines\": \"3\", \"linebreak\": \"word-wrap\", \"type\": \"string\", \"ontap\": \"VELSAVEL.FuncListDetail.OnTapFunc\", \"caption\": \"聯絡電話一\"}, {\"value\": \"\", \"lines\": \"3\", \"linebreak\": \"word-wrap\", \"type\": \"string\", \"caption\": \"送貨地址\"}]}]}";
            JsonObject jbj = (JsonObject)JsonObject.Parse(Str);
            return jbj;
        }

        static public List<Func> GetReportList(string sServer, string sSessionGuid, int iAppFunctionType)
        {
            //URL格式：http://<Server>/Services/AndroidService.asmx/GetRptSettings?<參數> 
            string urlStr = sServer + "/Services/AndroidService.asmx/GetRptSettings?";
            // Same request shape as GetFuncList but against GetRptSettings, where AppFunctionType
            // selects a report list.
            string parStr = String.Format("SessionGuid=\"{0}\"&AppFunctionType={1}", sSessionGuid, iAppFunctionType);

            //sAppFunctionType為功能清單   51-報表管理   52-報表看圖             

            urlStr += parStr;

            WebRequest request = WebRequest.Create(urlStr);
            request.ContentType = "application/json; charset=utf-8";
            request.Method = "GET";

            Message = string.Empty;
            List<Func> list = new List<Func>();
            try
            {
                using (HttpWebResponse httpWebResponse = request.GetResponse() as HttpWebResponse)
                {
                    if (httpWebResponse.StatusCode != HttpStatusCode.OK)
                    {
                        Console.Out.WriteLine("Error fetching data. Server returned status code: {0}", httpWebResponse.StatusCode);
                    }
                    using (StreamReader streamReader = new StreamReader(httpWebResponse.GetResponseStream()))
                    {
                        var js = streamReader.ReadToEnd();

                        string txtData = TrimJsonStr(js, 0);
                        JObject jbj = JObject.Parse(txtData);

                        var serviceResult = (int)jbj["ServiceResult"];
                        if (serviceResult == 0)
                        {
                            Message = (string)jbj["Message"];
                            return list;
                        }

                        list = Newtonsoft.Json.JsonConvert.DeserializeObject<List<Func>>(
                            Newtonsoft.Json.JsonConvert.SerializeObject(jbj["Result"]));

                    }
                }
            }
            catch (Exception e)
            {
                Message = e.Message;
            }

            return list;
        }


        //取得報表網址
        static public string GetReportUrl(string sServer, string sSessionGuid,int iSystemType,string sFuncTag)
        {
            // Stays empty if the request or the read throws.
            string txtUrl = string.Empty;

            //URL格式：http://<Server>/Services/AppWebService.asmx/GetRptUrl?<參數> 
            string urlStr = sServer + "/Services/AppWebService.asmx/GetRptUrl?";
            string parStr = String.Format("SessionGuid=\"{0}\"&SystemType={1}&FuncTag=\"{2}\"", sSessionGuid, iSystemType, sFuncTag);         

            urlStr += parStr;

            WebRequest request = WebRequest.Create(urlStr);
            request.ContentType = "application/json; charset=utf-8";
            request.Method = "GET";

            Message = string.Empty;

            try
            {
                using (HttpWebResponse httpWebResponse = request.GetResponse() as HttpWebResponse)
                {
                    if (httpWebResponse.StatusCode != HttpStatusCode.OK)
                    {
                        Console.Out.WriteLine("Error fetching data. Server returned status code: {0}", httpWebResponse.StatusCode);
                    }
                    using (StreamReader streamReader = new StreamReader(httpWebResponse.GetResponseStream()))
                    {
                        var js = streamReader.ReadToEnd();

                        // No ServiceResult check is made here: the unwrapped text is taken as the
                        // URL itself. The next line removes its first and last characters, so
                        // "abc" with its quotes becomes abc.
                        txtUrl = TrimJsonStr(js, 0);
                        txtUrl = txtUrl.Substring(1, txtUrl.Length - 2);
                    }
                }
            }
            catch (Exception e)
            {
                Message = e.Message;
            }

            return txtUrl;

        }


    }

    /// <summary>
    /// Plain record filled by Json.NET from the Result of the function-list and report-list calls,
    /// matched by JSON property name.
    /// </summary>
    public class Func
    {
        public Func() { }

        public string FuncTag { get; set; }
        public string FuncName { get; set; }

        public int SystemType { get; set; }
        public int Count { get; set; }
    }

    /// <summary>
    /// One row of a record list. FuncListData uses GroupBy, MainTag and SubTag to build its display
    /// rows, and FuncTag and ID to open the detail screen.
    /// </summary>
    public class FuncData
    {
        public FuncData() { }

        public string FuncTag { get; set; }
        public string ID { get; set; }

        public string MainTag { get; set; }
        public string SubTag { get; set; }
        public string GroupBy { get; set; }
    }


}
