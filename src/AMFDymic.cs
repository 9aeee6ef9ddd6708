using System;
using System.Collections;
using System.Collections.Generic;
using AMF;
using System.Reflection;
using O2.Extension;
using System.Linq;


/// <summary>
/// AMF动态加载方式
/// </summary>
public class AMFDymic<T> : AMFConfigLoader where T : class, new()
{
    /// <summary>
    /// AMF文件路径
    /// </summary>
    protected string m_path;
    /// <summary>
    /// 保存加载完成的文件
    /// </summary>
    static Dictionary<string, object> m_dic = new Dictionary<string, object>();
    
    public AMFDymic(string path)
    {
        m_path = path;
    }

    /// <summary>
    /// 静态方法获得读取完成的数据，缓存列表中如果已经读过读过了就直接返回列表中的
    /// </summary>
    /// <param name="path">要加载的资源路径</param>
    /// <returns></returns>
    public static T Get(string path)
    {
        // Results are cached by path in a static dictionary, and each closed type T has its own. A
        // second call with the same path returns the same object without reading the file again.
        if (m_dic.ContainsKey(path))
        {
            return m_dic[path] as T;
        }
        else
        {
            T amf = new AMFDymic<T>(path).Get();
            m_dic.Add(path, amf);
            // Once the entry has been added, this recursive call takes the cached branch and
            // returns the stored object.
            return Get(path);
        }
    }

    /// <summary>
    /// 内部读取加载方法
    /// </summary>
    /// <returns></returns>
    T Get()
    {
        this.LoadFromPath(m_path);
        return this.Get(typeof(T), this.amfConfigData) as T;
    }

    /// <summary>
    /// 反射赋值
    /// </summary>
    /// <param name="type">对象类型</param>
    /// <param name="hashTable">保存数据的hashtable</param>
    /// <returns></returns>
    object Get(Type type, Hashtable hashTable)
    {
        object data = Activator.CreateInstance(type);

        foreach (DictionaryEntry entry in hashTable)
        {
            // Table keys are matched to public field names. A key with no matching field is
            // skipped, and a field with no key keeps its default value.
            FieldInfo field = type.GetField(entry.Key.ToString());

            if (field == null)
                continue;

            List<Type> typeList = new List<Type>(field.FieldType.GetInterfaces());
            // A primitive or string field takes the value converted by Convert.ChangeType to the
            // field's type.
            if (typeList.Contains(typeof(IConvertible)))
            {
                field.SetValue(data, Convert.ChangeType(entry.Value, field.FieldType));
            }
            else if (typeList.Contains(typeof(IList)))
            {
                IList list = field.FieldType.IsArray ? new ArrayList() : (IList)Activator.CreateInstance(field.FieldType);
                // A list field must be an array or generic with one type argument, and its AMF value
                // must be an object array. IConvertible elements are converted to the element type,
                // and any other element is mapped from its own table.
                Type subType = field.FieldType.IsArray ? field.FieldType.GetElementType() : field.FieldType.GetGenericArguments()[0];
                foreach (object subEntry in (object[])(entry.Value))
                {
                    if (new List<Type>(subType.GetInterfaces()).Contains(typeof(IConvertible)))
                    {
                        list.Add(Convert.ChangeType(subEntry, subType));
                    }
                    else
                    {
                        list.Add(Get(subType, (Hashtable)subEntry));
                    }
                }
                field.SetValue(data, field.FieldType.IsArray ? ((ArrayList)list).ToArray(subType) : list);
            }
            else
            {
                // Any other field type is treated as a nested object and mapped recursively from
                // its table.
                field.SetValue(data, Get(field.FieldType, (Hashtable)entry.Value));
            }
        }

        return data;
    }

}
