/*
 * Counts ids per ObjectType until Init clears them. Each id puts the type in bits 48 and up, the
 * tag in bits 32–47 and the counter below, so the first untagged CountDown id is 1 and the first
 * GroupId id is 2^48 + 1.
 */
using System.Collections.Generic;

namespace com.bribevex.Common
{
    public enum ObjectType
    {
        CountDown,
        GroupId,
    }

    /// <summary>
    /// 按对象类型生成本次运行中唯一的 Id
    /// </summary>
    public class GuidGenerator
    {
        private readonly Dictionary<ObjectType, long> _lastIds = new Dictionary<ObjectType, long>();

        public void Init()
        {
            _lastIds.Clear();
        }

        public long GenerateGUID(ObjectType objectType, char tag = '\0')
        {
            long lastId;
            _lastIds.TryGetValue(objectType, out lastId);
            _lastIds[objectType] = ++lastId;
            return ((long)objectType << 48) | ((long)tag << 32) | lastId;
        }
    }
}
