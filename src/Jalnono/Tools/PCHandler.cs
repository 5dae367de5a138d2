/*
 * Implements the platform interface without any native code. The identity values are fixed
 * strings, ExitGame quits the application, GotoMarket and UpdatePlayerData only log, and the data
 * requests answer from built-in JSON samples. Player data, withdraw config and withdraw requests
 * call back immediately on the same call stack. The withdraw record answers after one second
 * through a coroutine, which requires this class to be a MonoBehaviour.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Jalnono.Tools
{
    /// <summary>
    /// PC平台的操作
    /// </summary>
    public class PCHandler : MonoBehaviour, IPlatformHandler
    {
        public static PCHandler Instance
        {
            get
            {
                if (instance == null)
                {
                    //自动生成管理对象
                    GameObject adsManagerObj = new GameObject();
                    instance = adsManagerObj.AddComponent<PCHandler>();
                    adsManagerObj.name = nameof(PCHandler);

                    //保证在切换场景时，该管理对象不会被销毁
                    GameObject.DontDestroyOnLoad(adsManagerObj);
                }

                return instance;
            }
        }
        private static PCHandler instance;

        public string PId
        {
            get { return "001"; }
        }
        public string PlayerId
        {
            get { return "002"; }
        }
        public string WeChatName
        {
            get { return "TestName"; }
        }

        int isFirstRequest = 0;

        public void Init(AppConfigs appConfigs)
        {
        }

        public void ExitGame()
        {
            // Application.Quit does nothing in the editor's play mode.
            Application.Quit();
        }

        public void GotoMarket()
        {
            Debug.Log("GotoMarket");
        }

        public void ShowUserProtocolDetail()
        {
            Debug.Log("PCHandler ShowUserProtocolDetail");
            Application.OpenURL("https://games.example/legal/conditioncn.html");
        }

        public void ShowPrivacyPolicyDetail()
        {
            Debug.Log("PCHandler ShowPrivacyPolicyDetail");
            Application.OpenURL("https://games.example/legal/privacycn.html");
        }

        public void UpdatePlayerData(int maxLevel, float totalCash, bool addAdCount)
        {
            Debug.Log("PCHandler UpdatePlayerData " + maxLevel + " " + totalCash + " " + addAdCount);
        }

        public void GetPlayerData(GetPlayerDataCallback getPlayerDataCallback)
        {
            var data = JsonConvert.DeserializeObject<PlayerData>("{\"ec\":0,\"data\":{\"videonum\":10,\"totalcash\":1,\"maxlevel\":2}}");
            // Reports false even though data is filled in, so callers that check the flag treat
            // the request as failed.
            getPlayerDataCallback?.Invoke(false, data);
        }

        public void GetWithdrawConfig(GetWithdrawConfigCallback getWithdrawConfigCallback)
        {
            var data = JsonConvert.DeserializeObject<WithdrawConfig>("{\"ec\":0,\"withdrawConfig\":[{\"degree\":1,\"cash\":30,\"logindaylimit\":1,\"videonumlimiit\":7,\"levellimit\":5},{\"degree\":2,\"cash\":30,\"logindaylimit\":1,\"videonumlimiit\":14,\"levellimit\":10},{\"degree\":3,\"cash\":30,\"logindaylimit\":1,\"videonumlimiit\":14,\"levellimit\":10},{\"degree\":4,\"cash\":30,\"logindaylimit\":1,\"videonumlimiit\":14,\"levellimit\":10}]}");
            // Also reports false while passing data. The callback is invoked directly, so passing
            // null throws a NullReferenceException.
            getWithdrawConfigCallback(false, data);
        }

        public void GetWithdrawRecord(GetWithdrawRecordCallback getWithdrawRecordCallback)
        {
            string jsonString = "{\"ec\":0,\"data\":[{\"insertTime\":\"2021-07-26 15:27:15\",\"cash\":0.3,\"status\":4,\"degree\":1,\"type\":\"cash\"}]}" ;
            isFirstRequest++;
            var data = JsonConvert.DeserializeObject<WithdrawRecord>(jsonString);
            // The callback runs about one second later on the main thread. If this object is
            // destroyed first, the coroutine stops and the callback never runs.
            StartCoroutine(WaitCall(getWithdrawRecordCallback,data));
        }

        IEnumerator WaitCall(GetWithdrawRecordCallback getWithdrawRecordCallback, WithdrawRecord record)
        {
            yield return new WaitForSeconds(1);
            getWithdrawRecordCallback(true, record);
        }

        public void Withdraw(int degree, float cash, WithdrawCallback withdrawCallback)
        {
            var data = JsonConvert.DeserializeObject<WithdrawStatus>("{\"ec\":0,\"status\":0,\"totalcash\":9.7,\"orderid\":2}");
            // Always succeeds with status 0 whatever the degree and cash, and unlike
            // AndroidHandler it sends no analytics event.
            withdrawCallback.Invoke(true, data);
        }
    }
}
