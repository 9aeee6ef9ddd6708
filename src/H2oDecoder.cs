/*
 * Rebuilds objects from the H2O byte format. A leading type code from 0 to 14 selects either a
 * scalar read from H2oInputStream or a structured decoder for enums, arrays, collections, maps and
 * registered classes; the structured decoders recurse through the same dispatcher for each
 * element. Array, collection and class entries are sparse, each preceded by a varint tag that
 * WireFormat splits into a wire type and an index or field number. Target types come from
 * CodedInfo's registry and the declared field type passed down, and decoded values are converted
 * to fit that field.
 */
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using UnityEngine;

public class H2oDecoder
{
  public static object decode(byte[] bytes)
  {
    if (bytes == null || bytes.Length == 0)
      throw new Exception("bytes is null !");
    return H2oDecoder.decode(new H2oBuffer(bytes));
  }

  public static object decode(MemoryStream buffer)
  {
    if (buffer == null)
      throw new Exception("ByteBuffer is null !");
    // MemoryStream.ToArray copies the whole stream regardless of Position, so decoding starts at
    // its first byte.
    return H2oDecoder.decode(buffer.ToArray());
  }

  private static object decode(H2oBuffer buffer)
  {
    // The header is a plain byte, not a varint, and a top-level value is decoded without a
    // declared field type.
    byte num = H2oInputStream.readNoVarintByte(buffer);
    switch (num)
    {
      case 0:
      case 1:
      case 2:
      case 3:
      case 4:
      case 5:
      case 6:
      case 7:
      case 8:
      case 9:
      case 10:
      case 11:
      case 12:
      case 13:
      case 14:
        return H2oDecoder.decode(buffer, (int) num, (Type) null);
      default:
        throw new Exception("unknown header");
    }
  }

  /// <summary>
  /// Maps each type code to its reader; fieldType matters only to the array, collection and map
  /// decoders.
  /// </summary>
  private static object decode(H2oBuffer buffer, int type, Type fieldType)
  {
    switch (type)
    {
      case 0:
        return (object) null;
      case 1:
        return (object) H2oInputStream.readBoolean(buffer);
      case 2:
        return (object) H2oInputStream.readByte(buffer);
      case 3:
        return (object) H2oInputStream.readChar(buffer);
      case 4:
        return (object) H2oInputStream.readShort(buffer);
      case 5:
        // Code 5 shares the varint reader with code 6 and casts the long to int, keeping only its
        // low 32 bits.
        return (object) (int) H2oInputStream.readRawVarint(buffer);
      case 6:
        return (object) H2oInputStream.readRawVarint(buffer);
      case 7:
        return (object) H2oInputStream.readFloat(buffer);
      case 8:
        return (object) H2oInputStream.readDouble(buffer);
      case 9:
        return (object) H2oInputStream.readString(buffer);
      case 10:
        // Enums travel as their name string; turning that name into an enum value happens later,
        // in toEnumIfNeeded or decodeCustom.
        return H2oDecoder.decodeEnum(buffer);
      case 11:
        return H2oDecoder.decodeArray(buffer, fieldType);
      case 12:
        return H2oDecoder.decodeCollection(buffer, fieldType);
      case 13:
        return H2oDecoder.decodeMap(buffer, fieldType);
      case 14:
        return H2oDecoder.decodeCustom(buffer, fieldType);
      default:
        throw new Exception("un define collection type:" + (object) type);
    }
  }

  private static object decodeEnum(H2oBuffer buffer)
  {
    return (object) H2oInputStream.readString(buffer);
  }

  private static object toEnumIfNeeded(Type type, object obj)
  {
    // Only a string paired with a non-null enum type is parsed, and Enum.Parse throws for a name
    // that is not a member; everything else passes through unchanged.
    if (obj is string && type != (Type) null && type.IsEnum)
      return Enum.Parse(type, (string) obj);
    return obj;
  }

  /// <summary>
  /// Builds an empty jagged array one level at a time: for element type int and dimensions [2,3],
  /// depth 0 makes an int[][] of length 2 and fills each slot with an int[3] built at depth 1.
  /// </summary>
  private static Array createJaggedArray(Type elementType, int[] dimensions, int depth)
  {
    Type type = elementType;
    for (int index = depth + 1; index < dimensions.Length; ++index)
      type = type.MakeArrayType();
    Array array = Array.CreateInstance(type, dimensions[depth]);
    if (depth < dimensions.Length - 1)
    {
      for (int index = 0; index < dimensions[depth]; ++index)
        array.SetValue((object) H2oDecoder.createJaggedArray(elementType, dimensions, depth + 1), index);
    }
    return array;
  }

  private static object decodeArray(H2oBuffer buffer, Type fieldType)
  {
    // A count of 0 means no array at all and yields null rather than an empty array.
    int count = (int) H2oInputStream.readRawVarint(buffer);
    if (count == 0)
      return (object) null;
    int classType = (int) H2oInputStream.readRawVarint(buffer);
    Type type = (Type) null;
    switch (classType)
    {
      // Class code 0 falls back on the declared field: its element type for an array, object for
      // any other IList, and otherwise an exception.
      case 0:
        Debuger.LogError((object) "array class type is null!!!");
        if (fieldType != (Type) null)
        {
          if (fieldType.IsArray)
            type = fieldType.GetElementType();
          else if (typeof (IList).IsAssignableFrom(fieldType))
            type = typeof (object);
        }
        if (type == (Type) null)
          throw new Exception("array class type is null!!!");
        break;
      case 10:
        type = typeof (Enum);
        break;
      case 12:
        type = typeof (ArrayList);
        break;
      case 13:
        type = typeof (IDictionary);
        break;
      case 14:
        // A registered class carries its registry number as an extra varint after the class code.
        int registerNumber = (int) H2oInputStream.readRawVarint(buffer);
        type = CodedInfo.getRegisteredClass(registerNumber);
        break;
      default:
        type = CodedInfo.classTypeMapping[classType];
        if (type == (Type) null && fieldType != (Type) null)
        {
          if (fieldType.IsArray)
            type = fieldType.GetElementType();
          else if (typeof (IList).IsAssignableFrom(fieldType))
            type = typeof (object);
        }
        if (type == (Type) null)
          throw new Exception("unknow array class type:" + (object) classType);
        break;
    }
    int dimensionCount = (int) H2oInputStream.readRawVarint(buffer);
    // The dimension count must be 1 to 32 and each length non-negative, so corrupt input fails
    // before any allocation.
    if (dimensionCount <= 0 || dimensionCount > 32)
      throw new Exception("bad array dimensions:" + (object) dimensionCount);
    int[] dimensions = new int[dimensionCount];
    for (int index = 0; index < dimensionCount; ++index)
    {
      dimensions[index] = (int) H2oInputStream.readRawVarint(buffer);
      if (dimensions[index] < 0)
        throw new Exception("bad array length:" + (object) dimensions[index]);
    }
    // Only written entries are sent, and positions never written keep the default value from
    // createJaggedArray.
    int written = (int) H2oInputStream.readRawVarint(buffer);
    object instance = (object) H2oDecoder.createJaggedArray(type, dimensions, 0);
    for (int index1 = 0; index1 < written; ++index1)
    {
      int tag = (int) H2oInputStream.readRawVarint(buffer);
      int tagWireType = WireFormat.getTagWireType(tag);
      Debug.Log((object) ("wtag = " + (object) tag + " wtype = " + (object) tagWireType + " array=" + instance.ToString()));
      object obj = H2oDecoder.decode(buffer, tagWireType, fieldType);
      if (obj != null)
      {
        int tagFieldNumber = WireFormat.getTagFieldNumber(tag);
        // The tag's field number is the element's flat position, which insertArrayObject spreads
        // over the dimensions.
        H2oDecoder.insertArrayObject(instance, obj, dimensions, tagFieldNumber);
      }
    }
    return instance;
  }

  private static object decodeCollection(H2oBuffer buffer, Type fieldType)
  {
    int length = (int) H2oInputStream.readRawVarint(buffer);
    Type elementType = fieldType.IsGenericType ? fieldType.GetGenericArguments()[0] : (Type) null;
    // The list is built through a constructor taking one int, so fieldType must be a concrete
    // IList with such a constructor; an element type is known only for generic lists.
    IList instance = (IList) Activator.CreateInstance(fieldType, new object[1]
    {
      (object) length
    });
    if (length == 0)
      return (object) instance;
    int num = (int) H2oInputStream.readRawVarint(buffer);
    // With no elements written the result is an empty list, not one filled with nulls.
    if (num == 0)
      return (object) instance;
    int tag = (int) H2oInputStream.readRawVarint(buffer);
    int tagWireType = WireFormat.getTagWireType(tag);
    int tagFieldNumber = WireFormat.getTagFieldNumber(tag);
    // Each tag names the index of the next written element, and every index before it gets null.
    // After the last written element the loop stops, so a length of 4 with elements at 1 and 2
    // yields [null, a, b], three items.
    for (int index = 0; index < length; ++index)
    {
      if (index != tagFieldNumber)
      {
        instance.Add((object) null);
      }
      else
      {
        instance.Add(H2oDecoder.toEnumIfNeeded(elementType, H2oDecoder.decode(buffer, tagWireType, elementType)));
        --num;
        if (num != 0)
        {
          tag = (int) H2oInputStream.readRawVarint(buffer);
          tagFieldNumber = WireFormat.getTagFieldNumber(tag);
          tagWireType = WireFormat.getTagWireType(tag);
        }
        else
          break;
      }
    }
    return (object) instance;
  }

  private static object decodeMap(H2oBuffer buffer, Type fieldType)
  {
    // Each entry is a key and a value, each preceded by its own type-code varint rather than a
    // tag. The generic key and value types drive enum conversion, and Add throws on a duplicate
    // key for the standard dictionary types.
    int num = (int) H2oInputStream.readRawVarint(buffer);
    IDictionary instance = (IDictionary) Activator.CreateInstance(fieldType);
    Type keyType = fieldType.IsGenericType ? fieldType.GetGenericArguments()[0] : (Type) null;
    Type valueType = fieldType.IsGenericType ? fieldType.GetGenericArguments()[1] : (Type) null;
    for (int index = 0; index < num; ++index)
    {
      int type1 = (int) H2oInputStream.readRawVarint(buffer);
      object key = H2oDecoder.toEnumIfNeeded(keyType, H2oDecoder.decode(buffer, type1, keyType));
      int type2 = (int) H2oInputStream.readRawVarint(buffer);
      object obj = H2oDecoder.toEnumIfNeeded(valueType, H2oDecoder.decode(buffer, type2, valueType));
      instance.Add(key, obj);
    }
    return (object) instance;
  }

  private static object decodeCustom(H2oBuffer buffer, Type fieldType)
  {
    // A custom object is encoded as its registry number, the count of written fields, then one
    // tagged value per written field.
    int registerNumber = (int) H2oInputStream.readRawVarint(buffer);
    int num1 = (int) H2oInputStream.readRawVarint(buffer);
    Type registeredClass = CodedInfo.getRegisteredClass(registerNumber);
    if (registeredClass == (Type) null)
      Debug.LogError((object) ("H2O缺少編號:" + (object) registerNumber));
    object instance = Activator.CreateInstance(registeredClass);
    // With no fields written, the object keeps the values its constructor set.
    if (num1 == 0)
      return instance;
    FieldInfo[] classFields = CodedInfo.getClassFields(registeredClass);
    int tag = (int) H2oInputStream.readRawVarint(buffer);
    int tagFieldNumber1 = WireFormat.getTagFieldNumber(tag);
    // The tag's field number indexes CodedInfo's field list and the loop only moves forward, so
    // written fields must arrive in ascending order; once the count reaches zero, the remaining
    // fields are left untouched.
    for (int index = 0; index < classFields.Length; ++index)
    {
      if (index == tagFieldNumber1)
      {
        int tagWireType = WireFormat.getTagWireType(tag);
        object obj1 = (object) null;
        try
        {
          obj1 = H2oDecoder.decode(buffer, tagWireType, classFields[index].FieldType);
        }
        catch (Exception ex)
        {
          // A failing field is reported with its class and field before the exception is thrown on
          // to the caller.
          UtilityConfig.WriteErrorCode(registeredClass.ToString() + " 結構無法解析");
          Debuger.LogError((object) string.Concat((object) "can not decoder ", (object) registeredClass, (object) " field:", (object) classFields[index]));
          throw ex;
        }
        if (obj1 != null)
        {
          Type fieldType1 = classFields[index].FieldType;
          // Enum fields arrive as name strings and are parsed to the field's enum type.
          if (fieldType1.IsEnum)
          {
            obj1 = Enum.Parse(fieldType1, (string) obj1);
          }
          else
          {
            if (fieldType1.IsArray)
            {
              if (obj1 is ArrayList)
              {
                IList list = (IList) (ArrayList) obj1;
                obj1 = Array.CreateInstance(fieldType1, list.Count);
                for (int index1 = 0; index1 < list.Count; ++index1)
                  ((Array) obj1).SetValue(list[index1], index1);
              }
              else if (fieldType1.GetElementType().IsPrimitive)
              {
                Array source = obj1 as Array;
                int length = source.Length;
                obj1 = Array.CreateInstance(fieldType1.GetElementType(), length);
                for (int index2 = 0; index2 < length; ++index2)
                  (obj1 as Array).SetValue(source.GetValue(index2), index2);
              }
            }
            else if (typeof (IList).IsAssignableFrom(fieldType1))
            {
              // An IList field that received an array gets its items copied into an ArrayList.
              if (obj1.GetType().IsArray)
              {
                IList instance1 = new ArrayList();
                int length = (obj1 as Array).Length;
                for (int index2 = 0; index2 < length; ++index2)
                  instance1.Add((obj1 as Array).GetValue(index2));
                obj1 = (object) instance1;
              }
            }
            else
            {
              for (; fieldType1.IsArray; fieldType1 = fieldType1.GetElementType())
                ;
              if (classFields[index].GetType().IsArray && fieldType1.IsPrimitive)
                obj1 = H2oDecoder.toPrimitiveArray(obj1, classFields[index].GetType().GetElementType());
            }
          }
          // Primitive fields may arrive under a different numeric wire type, and
          // transToFieldObject converts them before assignment.
          classFields[index].SetValue(instance, H2oDecoder.transToFieldObject(classFields[index], tagWireType, obj1));
        }
        // The next tag is read only while written fields remain, so no bytes past this object are
        // consumed.
        --num1;
        if (num1 != 0)
        {
          tag = (int) H2oInputStream.readRawVarint(buffer);
          tagFieldNumber1 = WireFormat.getTagFieldNumber(tag);
        }
        else
          break;
      }
    }
    return instance;
  }

  private static object toPrimitiveArray(object obj, Type toClz)
  {
    // Copies item by item into a new array of toClz, recursing with toClz's element type for
    // nested arrays; null items keep the default.
    int length = (obj as Array).Length;
    Array instance = Array.CreateInstance(toClz, length);
    for (int index = 0; index < length; ++index)
    {
      object obj1 = (obj as Array).GetValue(index);
      if (obj1 != null)
      {
        Type type = obj1.GetType();
        if (type.IsArray)
          obj1 = H2oDecoder.toPrimitiveArray(obj1, toClz.GetElementType());
        instance.SetValue(obj1, index);
      }
    }
    return (object) instance;
  }

  private static void insertArrayObject(
    object array,
    object obj,
    int[] dimensionsList,
    int index)
  {
    // Splits a flat row-major index starting from the last dimension: with dimensions [2,3], index
    // 4 gives 4 % 3 = 1 and 4 / 3 = 1, then 1 % 2 = 1, so the value lands at [1][1].
    int[] numArray = new int[dimensionsList.Length];
    for (int index1 = numArray.Length - 1; index1 >= 0; --index1)
    {
      numArray[index1] = index % dimensionsList[index1];
      index /= dimensionsList[index1];
    }
    for (int index1 = 0; index1 < numArray.Length - 1; ++index1)
      array = (array as Array).GetValue(numArray[index1]);
    (array as Array).SetValue(obj, numArray[numArray.Length - 1]);
  }

  private static object transToFieldObject(FieldInfo field, int objType, object obj)
  {
    if (!field.FieldType.IsPrimitive)
      return obj;
    // When the wire code differs from the one CodedInfo expects for the field, the value is
    // widened or narrowed through long or double; an int field sent as code 6 gets its long cast
    // down to int. Primitive types not listed, such as bool, pass through unchanged.
    int num = CodedInfo.typeClassMapping[CodedInfo.primitiveToObject(field.FieldType)];
    if (num != objType)
    {
      if ((object) field.FieldType == (object) typeof (byte))
        return (object) (byte) H2oDecoder.objectToLong(objType, obj);
      if ((object) field.FieldType == (object) typeof (char))
        return (object) (char) H2oDecoder.objectToLong(objType, obj);
      if ((object) field.FieldType == (object) typeof (short))
        return (object) (short) H2oDecoder.objectToLong(objType, obj);
      if ((object) field.FieldType == (object) typeof (int))
        return (object) (int) H2oDecoder.objectToLong(objType, obj);
      if ((object) field.FieldType == (object) typeof (long))
        return (object) H2oDecoder.objectToLong(objType, obj);
      if ((object) field.FieldType == (object) typeof (float))
        return (object) (float) H2oDecoder.objectToDouble(objType, obj);
      if ((object) field.FieldType == (object) typeof (double))
        return (object) H2oDecoder.objectToDouble(objType, obj);
    }
    return obj;
  }

  private static double objectToDouble(int objType, object obj)
  {
    // Unboxing must name the exact boxed type, so each code casts to the type that decode boxed
    // for it: float for 7 and double for 8.
    if (objType == 7)
      return (double) (float) obj;
    if (objType == 8)
      return (double) obj;
    throw new Exception(obj.ToString() + " can not change double type:" + (object) objType);
  }

  private static long objectToLong(int objType, object obj)
  {
    // Codes 2 to 6 unbox as byte, char, short, int and long, matching decode, and any other code
    // throws.
    if (objType == 2)
      return (long) (byte) obj;
    if (objType == 3)
      return (long) (char) obj;
    if (objType == 4)
      return (long) (short) obj;
    if (objType == 5)
      return (long) (int) obj;
    if (objType == 6)
      return (long) obj;
    throw new Exception(obj.ToString() + " can not change long type:" + (object) objType);
  }
}
