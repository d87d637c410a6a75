/*
 * Serializable dictionary type from long keys to string values; it adds no members.
 */
using System;
using com.bribevex.Common;

[Serializable]
public class ChatPrivateSerializableDictionary : SerializableDictionary<long, string>
{
}
