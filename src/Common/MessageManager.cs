/*
 * Receives server replies and rejects any with a nonzero errorCode by showing a prompt from the
 * error-text table. The rest are routed by message type to ChipHandleMessage. It also keeps
 * per-path callbacks, which any error clears, and provides the millisecond timestamp and MD5 hex
 * signature used to build requests. The first instance to wake becomes the static Instance.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;
using strange.extensions.injector.api;
using strange.extensions.command.impl;
using com.bribevex.SDK.Http;

namespace com.bribevex.Common
{
    public class MessageManager : MonoBehaviour
    { 
		public static MessageManager Instance;
		public static bool IsInitSuccess = false;
		public int errorCode = 0;
		private bool isInit = false;
    	public bool isOpenLog = false;

        void Awake()
        {
            // A later instance leaves Instance pointing at the first one.
            if (Instance != null) return;
			Instance = this;
        }
		public void DispatchMessage(Message message)
        {
            string msg = Encoding.UTF8.GetString(message.Payload);
			// Each payload is parsed twice: first as the base type only to read errorCode, then as
			// the concrete type chosen by message.Type. Types not in the switch are ignored.
			ActivityGCBase baseResponse = JsonUtility.FromJson<ActivityGCBase>(msg);
			errorCode = baseResponse.errorCode;
			//处理错误代码
			if(errorCode != 0)
			{
				HandleError(errorCode);
				return;
			}

			switch (message.Type)
			{
				//签到初始化
				case MessageType.PhoneInitMessage:
					ChipHandleMessage.HandleMessage(JsonUtility.FromJson<GCPhoneInit>(msg));
					break;
				case MessageType.PhoneSignMessage:
					ChipHandleMessage.HandleMessage(JsonUtility.FromJson<GCPhoneSign>(msg));
					break;
				case MessageType.PhoneDrawMessage:
					ChipHandleMessage.HandleMessage(JsonUtility.FromJson<GCPhoneDraw>(msg));
					break;
				case MessageType.PhoneAddressMessage:
					ChipHandleMessage.HandleMessage(JsonUtility.FromJson<GCPhoneAddress>(msg));
					break;
			}
        }

		void HandleError(int errorCode)
		{
			// Every registered path callback is dropped on any error.
			ClearListener();
			TableTemplateWrongTextDict wrongData = ManagerMediator.DataManager.GetTableData<TableTemplateWrongTextDict>(errorCode);
			// Codes missing from the table still produce a prompt showing the raw code.
			if(wrongData == null)
			{
				Singleton<Context.UI.UISignalManager>.Instance.ShowPromptSignal.Dispatch("not exist code:"+errorCode);
				return;
			}
			Singleton<Context.UI.UISignalManager>.Instance.ShowPromptSignal.Dispatch(wrongData.Content);
		}

        Dictionary<string, Action> msgHandleDic = new Dictionary<string, Action>();
		public void AddListener(string msgPath, Action action)
        {
			// Registering the same path twice replaces the earlier callback rather than adding a
			// second one.
			if(!msgHandleDic.ContainsKey(msgPath))
            {
				msgHandleDic.Add(msgPath, action);
            }
            else
            {
				msgHandleDic[msgPath] = action;
            }
        }

		public void RemoveListener(string msgPath)
        {
			if(msgHandleDic.ContainsKey(msgPath))
				msgHandleDic.Remove(msgPath);
		}

		void InvokeListener(string msgPath)
        {
			if(msgHandleDic.ContainsKey(msgPath))
            {
				msgHandleDic[msgPath]?.Invoke();
            }    
        }

		void ClearListener()
        {
			msgHandleDic.Clear();
        }

		public static long GetTimeStamp()
        {
			// Milliseconds since the Unix epoch in UTC; one second after midnight on 1 January
			// 1970 gives 1000.
			return Convert.ToInt64((DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalMilliseconds);       

	    }


		public static string GetMd5Sign(string content)
		{
			StringBuilder pwd = new StringBuilder();
			MD5 md5 = MD5.Create();
			byte[] s = md5.ComputeHash(Encoding.UTF8.GetBytes(content));
			for (int i = 0; i < s.Length; i++)
			{
				// Each hash byte becomes two lowercase hex digits, so the result is always 32
				// characters.
				pwd = pwd.Append(s[i].ToString("x2"));
			}
			return pwd.ToString();
		}
	}
}
