/*
 * Unity interception matching rule that accepts a method when the type it was reflected from is
 * BizService or a type derived from it.
 */
using System.Reflection;
using Microsoft.Practices.Unity.InterceptionExtension;
namespace PrivoTia.CallingTrack
{
    /// <summary>
    /// 判斷是否BizService繼承的方法
    /// </summary>
    public class BizServicePublicMethodMatchingRole : IMatchingRule
    {
        #region IMatchingRule 成員

        public bool Matches(MethodBase member)
        {
            return typeof(BizService).IsAssignableFrom(member.ReflectedType);
        }

        #endregion
    }
}
