// Stand-in for the in-house AMF library (not to be had here): an AMF3 reader for the config tables.
// Objects and associative arrays become AMFObject (a Hashtable), dense arrays object[], integers int, doubles double.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace AMF.UI { class Marker {} }

namespace AMF
{
    public class AMFObject : Hashtable {}

    public class AMFDeserializer
    {
        readonly Stream m_in;
        readonly List<string> m_strings = new List<string>();
        readonly List<object> m_objects = new List<object>();
        readonly List<(bool dynamic, string[] names)> m_traits = new List<(bool, string[])>();

        public AMFDeserializer(Stream stream)
        {
            m_in = stream;
        }

        public AMFObject ReadAMFObjectFromByteArray()
        {
            return (AMFObject)ReadValue();
        }

        object ReadValue()
        {
            int marker = m_in.ReadByte();
            switch (marker)
            {
                case 0: case 1: return null;
                case 2: return false;
                case 3: return true;
                case 4: int i = ReadU29(); return (i & 0x10000000) != 0 ? i - 0x20000000 : i;
                case 5: return ReadDouble();
                case 6: return ReadString();
                case 9: return ReadArray();
                case 10: return ReadObject();
                case 12: return ReadBytes();
                // AMF3 also defines markers 7, 8, 11 and 13 to 17 (XML documents, dates, XML,
                // vectors and dictionaries), and this reader throws on each of them.
                default: throw new InvalidDataException("AMF3 marker " + marker);
            }
        }

        int ReadU29()
        {
            int v = 0;
            for (int n = 0; n < 4; n++)
            {
                int b = m_in.ReadByte();
                if (b < 0) throw new EndOfStreamException();
                if (n == 3) return (v << 8) | b;
                v = (v << 7) | (b & 0x7F);
                if ((b & 0x80) == 0) break;
            }
            return v;
        }

        byte[] ReadRaw(int count)
        {
            byte[] buf = new byte[count];
            m_in.ReadExactly(buf, 0, count);
            return buf;
        }

        double ReadDouble()
        {
            byte[] b = ReadRaw(8);
            Array.Reverse(b);
            return BitConverter.ToDouble(b, 0);
        }

        string ReadString()
        {
            int h = ReadU29();
            if ((h & 1) == 0) return m_strings[h >> 1];
            string s = Encoding.UTF8.GetString(ReadRaw(h >> 1));
            if (s.Length > 0) m_strings.Add(s);
            return s;
        }

        object ReadBytes()
        {
            int h = ReadU29();
            if ((h & 1) == 0) return m_objects[h >> 1];
            byte[] b = ReadRaw(h >> 1);
            m_objects.Add(b);
            return b;
        }

        object ReadArray()
        {
            int h = ReadU29();
            if ((h & 1) == 0) return m_objects[h >> 1];
            int count = h >> 1;
            string key = ReadString();
            if (key.Length == 0)
            {
                object[] dense = new object[count];
                m_objects.Add(dense);
                for (int i = 0; i < count; i++) dense[i] = ReadValue();
                return dense;
            }
            AMFObject map = new AMFObject();
            m_objects.Add(map);
            for (; key.Length > 0; key = ReadString()) map[key] = ReadValue();
            for (int i = 0; i < count; i++) map[i] = ReadValue();
            return map;
        }

        object ReadObject()
        {
            int h = ReadU29();
            if ((h & 1) == 0) return m_objects[h >> 1];
            (bool dynamic, string[] names) traits;
            if ((h & 2) == 0) traits = m_traits[h >> 2];
            else
            {
                // AMF3 externalizable objects carry a body that only their own class can read, and
                // this reader throws on them instead of reading it.
                if ((h & 4) != 0) throw new InvalidDataException("AMF3 externalizable object");
                ReadString();
                string[] names = new string[h >> 4];
                for (int i = 0; i < names.Length; i++) names[i] = ReadString();
                traits = ((h & 8) != 0, names);
                m_traits.Add(traits);
            }
            AMFObject obj = new AMFObject();
            m_objects.Add(obj);
            foreach (string name in traits.names) obj[name] = ReadValue();
            if (traits.dynamic)
                for (string key = ReadString(); key.Length > 0; key = ReadString()) obj[key] = ReadValue();
            return obj;
        }
    }
}
