/*
 * Serializes an object into bytes: a varint type code, then a payload chosen by the value's
 * runtime type. encode sends each value to a primitive writer or to a container or
 * registered-class encoder, and those call encode again for every element, key, value or field,
 * all sharing one H2oBuffer. Arrays, lists and registered classes write only non-null members,
 * each tagged with its index and type code, then write the non-null count through a buffer
 * position saved before the loop.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

public class H2oEncoder
{
  public static byte[] encodeToBytes(object obj)
  {
    H2oBuffer buffer = new H2oBuffer();
    // A null root has no runtime type, so only code 0 is written and no payload follows.
    if (obj == null)
    {
      H2oOutputStream.writeRawVarint(buffer, (long) H2oEncoder.getClassType((Type) null));
    }
    else
    {
      Type type = obj.GetType();
      H2oOutputStream.writeRawVarint(buffer, (long) H2oEncoder.getClassType(type));
      H2oEncoder.encode(buffer, type, obj);
    }
    return buffer.toBytes();
  }

  public static MemoryStream encodeToBuffer(object obj)
  {
    byte[] buffer = H2oEncoder.encodeToBytes(obj);
    MemoryStream memoryStream = new MemoryStream(buffer);
    memoryStream.Position = 0L;
    return memoryStream;
  }

  /// <summary>
  /// Writes only the payload; the caller has already written the matching type code or tag from
  /// getClassType.
  /// </summary>
  private static void encode(H2oBuffer buffer, Type clz, object obj)
  {
    // Primitives match exactly, and char, short and int widen to long for writeNumber. IsArray is
    // tested before IList because every C# array implements IList and would otherwise go to
    // encodeCollection.
    if ((object) clz == (object) typeof (string))
      H2oOutputStream.writeString(buffer, (string) obj);
    else if ((object) clz == (object) typeof (bool))
      H2oOutputStream.writeBoolean(buffer, (bool) obj);
    else if ((object) clz == (object) typeof (byte))
      H2oOutputStream.writeByte(buffer, (byte) obj);
    else if ((object) clz == (object) typeof (char))
      H2oOutputStream.writeNumber(buffer, (long) (char) obj);
    else if ((object) clz == (object) typeof (short))
      H2oOutputStream.writeNumber(buffer, (long) (short) obj);
    else if ((object) clz == (object) typeof (int))
      H2oOutputStream.writeNumber(buffer, (long) (int) obj);
    else if ((object) clz == (object) typeof (long))
      H2oOutputStream.writeNumber(buffer, (long) obj);
    else if ((object) clz == (object) typeof (float))
      H2oOutputStream.writeFloat(buffer, (float) obj);
    else if ((object) clz == (object) typeof (double))
      H2oOutputStream.writeDouble(buffer, (double) obj);
    else if (clz.IsEnum)
      H2oEncoder.encodeEnum(buffer, clz, obj);
    else if (clz.IsArray)
      H2oEncoder.encodeArray(buffer, clz, obj);
    else if (obj is IList)
      H2oEncoder.encodeCollection(buffer, clz, obj);
    else if (obj is IDictionary)
      H2oEncoder.encodeMap(buffer, clz, obj);
    else if (CodedInfo.classIngeterMapping.ContainsKey(clz))
      H2oEncoder.encodeCustom(buffer, clz, obj);
    else
      throw new Exception("not define :" + clz.Name);
  }

  /// <summary>
  /// An enum is stored by member name, not numeric value.
  /// </summary>
  private static void encodeEnum(H2oBuffer buffer, Type clz, object obj)
  {
    H2oOutputStream.writeString(buffer, Enum.GetName(clz, obj));
  }

  /// <summary>
  /// Flattens a jagged array, writing the slot count, the element type code, the dimension sizes
  /// and then the tagged non-null slots. For int[][] {{1,2},{3}} the sizes are [2,2] and the flat
  /// list is [1,2,3,null], so the count is 4 and three elements follow with tags 0, 1 and 2.
  /// </summary>
  private static void encodeArray(H2oBuffer buffer, Type clz, object obj)
  {
    List<int> intList = new List<int>();
    // Must run before fillArrayList, which reads the sizes recorded here.
    Type clz1 = H2oEncoder.calArrayDimensions(0, intList, clz, obj);
    List<object> elementList = new List<object>();
    // Pads short or null sub-arrays with nulls, so each slot's flat index follows from the
    // recorded sizes.
    H2oEncoder.fillArrayList(elementList, intList, 0, clz, obj);
    int count = elementList.Count;
    H2oOutputStream.writeRawVarint(buffer, (long) count);
    if (count == 0)
      return;
    // clz1 is non-null here because calArrayDimensions falls back to the declared element type.
    int classType = H2oEncoder.getClassType(CodedInfo.primitiveToObject(clz1));
    H2oOutputStream.writeRawVarint(buffer, (long) classType);
    if (classType == 14)
    {
      int registerNumber = CodedInfo.getRegisteredNumber(clz1);
      H2oOutputStream.writeRawVarint(buffer, (long) registerNumber);
    }
    H2oOutputStream.writeRawVarint(buffer, (long) intList.Count);
    foreach (int num in intList)
      H2oOutputStream.writeRawVarint(buffer, (long) num);
    int index1 = 0;
    // The non-null count is known only after the loop, so it is written through this saved
    // position.
    int index2 = buffer.position();
    for (int index3 = 0; index3 < elementList.Count; ++index3)
    {
      object obj1 = elementList[index3];
      if (obj1 != null)
      {
        ++index1;
        Type type = obj1.GetType();
        H2oOutputStream.writeTag(buffer, index3, H2oEncoder.getClassType(type));
        H2oEncoder.encode(buffer, type, obj1);
      }
    }
    H2oOutputStream.writeRawVarint(buffer, index2, (long) index1);
  }

  /// <summary>
  /// Same layout as arrays but without element type or dimensions: the length, then the non-null
  /// items tagged with their index, then the non-null count.
  /// </summary>
  private static void encodeCollection(H2oBuffer buffer, Type clz, object obj)
  {
    IList list = (IList) obj;
    object[] objArray1;
    if (list.Count < 0)
    {
      try
      {
        throw new Exception("collection is negative !!");
      }
      catch (Exception ex)
      {
        Debuger.Log((object) ex);
      }
      objArray1 = new object[0];
    }
    else
    {
      objArray1 = new object[list.Count];
      list.CopyTo((Array) objArray1, 0);
    }
    H2oOutputStream.writeRawVarint(buffer, (long) objArray1.Length);
    if (objArray1.Length == 0)
      return;
    int num1 = 0;
    int index1 = buffer.position();
    for (int index2 = 0; index2 < objArray1.Length; ++index2)
    {
      if (objArray1[index2] != null)
      {
        ++num1;
        Type type = objArray1[index2].GetType();
        H2oOutputStream.writeTag(buffer, index2, H2oEncoder.getClassType(type));
        H2oEncoder.encode(buffer, type, objArray1[index2]);
      }
    }
    H2oOutputStream.writeRawVarint(buffer, index1, (long) num1);
  }

  /// <summary>
  /// Every entry is written, with no index or count. A key and then a value are each written as a
  /// type code plus payload, and null is code 0 alone.
  /// </summary>
  private static void encodeMap(H2oBuffer buffer, Type clz, object obj)
  {
    IDictionary dictionary = (IDictionary) obj;
    ICollection keys = dictionary.Keys;
    int count = keys.Count;
    H2oOutputStream.writeRawVarint(buffer, (long) count);
    if (count == 0)
      return;
    foreach (object obj1 in (IEnumerable) keys)
    {
      object obj2 = dictionary[obj1];
      if (obj1 == null)
      {
        H2oOutputStream.writeRawVarint(buffer, (long) H2oEncoder.getClassType((Type) null));
      }
      else
      {
        Type type = obj1.GetType();
        H2oOutputStream.writeRawVarint(buffer, (long) H2oEncoder.getClassType(type));
        H2oEncoder.encode(buffer, type, obj1);
      }
      if (obj2 == null)
      {
        H2oOutputStream.writeRawVarint(buffer, (long) H2oEncoder.getClassType((Type) null));
      }
      else
      {
        Type type = obj2.GetType();
        H2oOutputStream.writeRawVarint(buffer, (long) H2oEncoder.getClassType(type));
        H2oEncoder.encode(buffer, type, obj2);
      }
    }
  }

  /// <summary>
  /// The tag carries each field's index in the getClassFields array, so that array's order
  /// identifies fields in the output.
  /// </summary>
  private static void encodeCustom(H2oBuffer buffer, Type clz, object obj)
  {
    int registeredNumber = CodedInfo.getRegisteredNumber(clz);
    H2oOutputStream.writeRawVarint(buffer, (long) registeredNumber);
    FieldInfo[] classFields = CodedInfo.getClassFields(clz);
    int index1 = 0;
    int index2 = buffer.position();
    for (int index3 = 0; index3 < classFields.Length; ++index3)
    {
      object obj1 = classFields[index3].GetValue(obj);
      if (obj1 != null)
      {
        Type type = obj1.GetType();
        H2oOutputStream.writeTag(buffer, index3, H2oEncoder.getClassType(type));
        H2oEncoder.encode(buffer, type, obj1);
        ++index1;
      }
    }
    H2oOutputStream.writeRawVarint(buffer, index2, (long) index1);
  }

  /// <summary>
  /// The explicit typeClassMapping table is checked before the structural tests, and arrays get 11
  /// before the IList test could match them.
  /// </summary>
  private static int getClassType(Type clz)
  {
    if (clz == (Type) null)
      return 0;
    if (CodedInfo.typeClassMapping.ContainsKey(clz))
      return CodedInfo.typeClassMapping[clz];
    if (clz.IsEnum)
      return 10;
    if (clz.IsArray)
      return 11;
    if (typeof (IList).IsAssignableFrom(clz))
      return 12;
    if (typeof (IDictionary).IsAssignableFrom(clz))
      return 13;
    if (CodedInfo.classIngeterMapping.ContainsKey(clz))
      return 14;
    throw new Exception("not define :" + clz.Name);
  }

  /// <summary>
  /// Records the largest length at each depth and returns the innermost element type. A null
  /// sub-array counts as length 0.
  /// </summary>
  private static Type calArrayDimensions(
    int dimension,
    List<int> dimensionsList,
    Type clz,
    object obj)
  {
    if (!clz.IsArray)
      return (Type) null;
    int length = obj == null ? 0 : (obj as Array).Length;
    // The first array at a depth sets the size, and later ones can only raise it.
    if (dimension == dimensionsList.Count)
    {
      dimensionsList.Add(length);
    }
    else
    {
      int num = dimensionsList[dimension];
      if (length > num)
      {
        dimensionsList.RemoveAt(dimension);
        dimensionsList.Insert(dimension, length);
      }
    }
    Type clz1 = clz.GetElementType();
    Type type = (Type) null;
    for (int index = 0; index < length; ++index)
    {
      object obj1 = (obj as Array).GetValue(index);
      type = H2oEncoder.calArrayDimensions(dimension + 1, dimensionsList, clz1, obj1);
    }
    // The result comes from the last element's recursion. At the leaf level, or with no elements,
    // the declared element type is used.
    return type != (Type) null ? type : clz1;
  }

  private static void fillArrayList(
    List<object> elementList,
    List<int> dimensionsList,
    int dimension,
    Type clz,
    object obj)
  {
    if (obj != null && clz.IsArray)
    {
      int num1 = dimensionsList[dimension];
      int length = (obj as Array).Length;
      Type clz1 = clz.GetElementType();
      for (int index = 0; index < num1; ++index)
      {
        // Slots past this sub-array's length are padded by recursing with null.
        if (index >= length)
        {
          H2oEncoder.fillArrayList(elementList, dimensionsList, dimension + 1, clz1, (object) null);
        }
        else
        {
          object obj1 = (obj as Array).GetValue(index);
          H2oEncoder.fillArrayList(elementList, dimensionsList, dimension + 1, clz1, obj1);
        }
      }
    }
    else if (clz.IsArray)
    {
      int num = dimensionsList[dimension];
      for (int index = 0; index < num; ++index)
        elementList.Add((object) null);
    }
    else
      elementList.Add(obj);
  }
}
