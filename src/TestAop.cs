/*
 * A Unity test script that drives the AOP pipeline: Start creates intercepted objects and calls
 * their methods and properties, so each call passes through TestMessageHandler,
 * FlurryMessageHandler and PrefMessageHandler in that order. TestMessageHandler logs each call's
 * name, its arguments and any AopMethodAttribute text. The properties on TestObject carry AopPref
 * attributes, so their values are read from and written to PlayerPrefs.
 */
using System;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Contexts;
using System.Text;
using UnityEngine;
using Jalrinor.Aop;

public class TestAop : MonoBehaviour
{
    void Start()
    {
         TestObject testObj = new TestObject();
        // Constructing it runs AopClassAttribute's context setup, which builds its handler list.
        AopMarkedClass aopMarkedObj = new AopMarkedClass();
        testObj.Test1();
        testObj.Test2("123");
        testObj.Test3(111);

        int int32;
        // The real getter returns the field value 1, then PrefMessageHandler replaces it with the
        // stored pref, or with the default 54321 on the first run; writing it back stores that
        // value in both the field and PlayerPrefs.
        int32 = testObj.propInt;
        testObj.propInt = int32;

        string str;
        str = testObj.propString;
        Dev.Log.D("s:"+str);
        testObj.propString = str;
        // GetProString reads propString from inside the object rather than through testObj, for
        // comparison with the direct read above.
        str = testObj.GetProString();

        float float32;
        // The auto-property's own value is 0, but the read returns the pref stored under
        // propFloat, or 1.1 when that key is missing.
        float32 = testObj.propFloat;
        Dev.Log.D("f:" + float32);
        testObj.propFloat = float32;
        Dev.Log.D("testObj.propFloat:" + testObj.propFloat);

        bool b;
        b = testObj.propBool;
        Dev.Log.D("b:" + b);
        testObj.propBool = b;
        Dev.Log.D("testObj.propBool:" + testObj.propBool);

        DateTime d;
        // The DateTime default is given as a string; Get turns it into a DateTime through ToString
        // and DateTime.Parse.
        d = testObj.propDateTime;
        Dev.Log.D("d:" + d);
        testObj.propDateTime = d;
        Dev.Log.D("testObj.propDateTime:" + testObj.propDateTime);     
    }

    /// <summary>
    /// 普通类，为了便于对比试验
    /// </summary>
    public class PlainClass
    {
        public void Add()
        {
        }
    }

    /// <summary>
    /// 加AopClass的类
    /// </summary>
    [AopClass(MessageHandlerTypes = new Type[] { typeof(TestMessageHandler), typeof(FlurryMessageHandler), typeof(PrefMessageHandler)})]
    public class AopMarkedClass : ContextBoundObject
    {
        public void Add()
        {
        }
    }

    /// <summary>
    /// 测试用类
    /// </summary>
    [AopClass(MessageHandlerTypes = new Type[] { typeof(TestMessageHandler), typeof(FlurryMessageHandler), typeof(PrefMessageHandler)})]
    public class TestObject : ContextBoundObject
    {
        [AopMethod(Test = "Test1---123")]
        public void Test1()
        {
            Dev.Log.D("Test");
        }

        public void Test2(string param)
        {
            Dev.Log.D("Test:" + param);
        }

        public void Test3(int param)
        {
            Dev.Log.D("Test:" + param);
        }

        private int i = 1;

        // No Key is given, so PrefMessageHandler derives the pref name from the type and accessor
        // names.
        [AopPref(DefaultValue = 54321)]
        [AopPropertyAttribute(Test = "propInt---123")]
        public int propInt
        {
            get { Dev.Log.D("get propInt"); return i; }
            set { Dev.Log.D("set propInt");i = value; }
        }

        /// <summary>
        /// 纯string测试
        /// </summary>
        [AopPref(Key = "propString", DefaultValue = "aaa")]
        public string propString { get; set; }

        /// <summary>
        /// 纯float测试
        /// </summary>
        [AopPref(Key = "propFloat", DefaultValue = 1.1f)]
        public float propFloat { get; set; }

        /// <summary>
        /// get合dic测试
        /// </summary>
        /// <returns></returns>
        public string GetProString()
        {
            return propString;
        }

        /// <summary>
        /// 纯bool测试
        /// </summary>
        [AopPref(Key = "propBool", DefaultValue = true)]
        public bool propBool { get; set; }

        /// <summary>
        /// 纯DateTime测试
        /// </summary>
        [AopPref(Key = "propDateTime", DefaultValue = "2014-01-01 05:05:05")]
        public DateTime propDateTime { get; set; }

        /// <summary>
        /// static string测试
        /// </summary>
        public static string test { get; set; }
    }
}

public class TestMessageHandler : IMessageHandler
{
    public TestMessageHandler()
    {
        // AopAttributeHelper caches handler instances, so this logs only when the cache first
        // creates the handler, not once per object.
        Dev.Log.D("new TestMessageHandler");
    }

    public void SyncPreprocess(System.Runtime.Remoting.Messaging.IMessage message)
    {
        Dev.Log.D("SyncPreprocess");
    }

    public void SyncPostprocess(System.Runtime.Remoting.Messaging.IMessage message, ref System.Runtime.Remoting.Messaging.IMessage returnMessage)
    {
        Dev.Log.D("SyncPostprocess");
        if (message is System.Runtime.Remoting.Messaging.IMethodCallMessage)
        {
            var methodCallMessage = message as System.Runtime.Remoting.Messaging.IMethodCallMessage;
            var strBuilder = new StringBuilder();
            strBuilder.AppendFormat("Method:{0}, params:{1}", methodCallMessage.MethodName, methodCallMessage.ArgCount);
            strBuilder.AppendLine();
            for (var i = 0; i < methodCallMessage.ArgCount; i++)
            {
                strBuilder.AppendFormat("param[{0}]:{1}", i, methodCallMessage.Args[i]);
                strBuilder.AppendLine();
            }
            Dev.Log.D(strBuilder.ToString());

            // GetMethodAttr reads the called method, so Test1 logs its Test text, while property
            // accessors and other methods log nothing more here.
            var attr = AopAttributeHelper.GetMethodAttr(methodCallMessage);
            if(attr != null)
            {
                Dev.Log.D(attr.Test);
            }
        }
    }

    public void AsyncPreprocess(System.Runtime.Remoting.Messaging.IMessage message)
    {
        Dev.Log.D("AsyncPreprocess");
    }

    public void AsyncPostprocess(System.Runtime.Remoting.Messaging.IMessage message, ref System.Runtime.Remoting.Messaging.IMessageCtrl messageCtrl)
    {
        Dev.Log.D("AsyncPostprocess");
    }
}
