/*
 * Turns a raw contact string into Contact objects. Entries are separated by commas, and each entry
 * holds a name and a phone number separated by '|'. Null or empty input returns null rather than
 * an empty list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
namespace Assets.Script
{
    class ParsePhoneNumber
    {
        public static List<Contact> parseContacts(string msg)
        {
            if ( String.IsNullOrEmpty( msg ) )
                return null;
            else
            {
                List<Contact> listContact = new List<Contact>();
                // RemoveEmptyEntries drops blank entries, so "a|1,,b|2" yields two entries and the
                // empty one between them is never seen.
                string[] dataText = msg.Split(new Char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                foreach (string data in dataText)
                {
                    string[] nameAndPhone = data.Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                    // An entry with fewer than two parts after splitting on '|' is skipped. Any
                    // parts after the second are ignored.
                    if (nameAndPhone.Count() < 2)
                        continue;
                    Contact contact = new Contact();
                    contact.setName(nameAndPhone[0]);
                    contact.setPhone(nameAndPhone[1]);
                    listContact.Add(contact);
                }
                return listContact;
            }            
        }
    }
}
