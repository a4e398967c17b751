/*
 * Makes and tracks sets of HTML id markers for mail items, each set built from one GUID.
 * CreateShareMark produces a mark with six numbered markers, each in a quoted and an unquoted
 * form. InsertMailItemShareMark ties the mark to a mail item object in a static dictionary shared
 * across the process. FindShareMarkByMailItem retrieves it by reference identity and
 * RemoveShareMarkByMailItem drops it. The registry is reached through the lazily built Instance,
 * while marks from CreateShareMark only hold values.
 */
using System;
using System.Collections.Generic;

namespace GarleTix
{
    public class ShareMark
    {
        private ShareMark() { }
        private static ShareMark instance;
        public static ShareMark Instance
        {
            get
            {
                // Created on first access; later reads return the same registry.
                if (instance == null)
                {
                    instance = new ShareMark();
                }
                return instance;
            }
        }

       

        /// <summary>
        /// Static, so stored marks last for the process and are shared by every ShareMark,
        /// including the marks held as values.
        /// </summary>
        private static Dictionary<object, ShareMark> MailItemShareMarkDic = new Dictionary<object, ShareMark>();

        /// <summary>
        /// Scans every entry with object ==, a reference comparison, instead of a keyed lookup;
        /// returns null when no key is that exact object, including when mailItemObj is null.
        /// </summary>
        public ShareMark FindShareMarkByMailItem(object mailItemObj)
        {
            ShareMark shareMark = null;
            foreach (KeyValuePair<object, ShareMark> keyvale in MailItemShareMarkDic)
            {
                if (keyvale.Key == mailItemObj)
                {
                    shareMark = keyvale.Value;
                    break;
                }

            }
            return shareMark;
        }

        public void InsertMailItemShareMark(object mailItemObj, ShareMark shareMark)
        {
            // Skips the add when a mark is already stored for this reference, so the first mark
            // inserted for an item is kept and later ones are silently dropped.
            ShareMark tmp = FindShareMarkByMailItem(mailItemObj);
            if (tmp == null)
            {
                MailItemShareMarkDic.Add(mailItemObj, shareMark);
            }
        }

        public void RemoveShareMarkByMailItem(object mailItemObj)
        {
            ShareMark tmp = FindShareMarkByMailItem(mailItemObj);
            if (tmp != null)
            {
                // Remove matches keys with the dictionary's own comparer, not the reference check
                // used to find the entry.
                MailItemShareMarkDic.Remove(mailItemObj);
            }
        }

        /// <summary>
        /// Each call draws a new GUID, so markers from different marks do not repeat; the mark is
        /// not stored until it is passed to InsertMailItemShareMark.
        /// </summary>
        public ShareMark CreateShareMark()
        {
            string guid = System.Guid.NewGuid().ToString();

            // Each marker comes in a quoted and an unquoted form so a search can match the id
            // attribute either way. For example, GUID 0f8fad5b-d9cb-469f-a165-70867728950e gives
            // "id='0f8fad5b-d9cb-469f-a165-70867728950eEvritra1'>" and
            // "id=0f8fad5b-d9cb-469f-a165-70867728950eEvritra1>".
            return new ShareMark { ShareMarkOne = "id='" + guid + "Evritra1'>", ShareMarkOne2 = "id=" + guid + "Evritra1>", ShareMarkTwo = "id='" + guid + "Evritra2'>", ShareMarkTwo2 = "id=" + guid + "Evritra2>", ShareMarkThree = "id='" + guid + "Evritra3'>", ShareMarkThree2 = "id=" + guid + "Evritra3>", ShareMarkFour = "id='" + guid + "Evritra4'>", ShareMarkFour2 = "id=" + guid + "Evritra4>", ShareMarkFive = "id='" + guid + "Evritra5'>", ShareMarkFive2 = "id=" + guid + "Evritra5>", ShareMarkSix = "id='" + guid + "Evritra6'>", ShareMarkSix2 = "id=" + guid + "Evritra6>" };
        }

        private string _ShareMarkOne;

        /// <summary>
        /// Quoted form of marker 1; each numbered property pair below follows the same quoted and
        /// unquoted pattern.
        /// </summary>
        public string ShareMarkOne
        {
            get { return _ShareMarkOne; }
            set { _ShareMarkOne = value; }
        }

        private string _ShareMarkOne2;

        public string ShareMarkOne2
        {
            get { return _ShareMarkOne2; }
            set { _ShareMarkOne2 = value; }
        }

        private string _ShareMarkTwo;

        public string ShareMarkTwo
        {
            get { return _ShareMarkTwo; }
            set { _ShareMarkTwo = value; }
        }

        private string _ShareMarkTwo2;

        public string ShareMarkTwo2
        {
            get { return _ShareMarkTwo2; }
            set { _ShareMarkTwo2 = value; }
        }

        private string _ShareMarkThree;

        public string ShareMarkThree
        {
            get { return _ShareMarkThree; }
            set { _ShareMarkThree = value; }
        }

        private string _ShareMarkThree2;

        public string ShareMarkThree2
        {
            get { return _ShareMarkThree2; }
            set { _ShareMarkThree2 = value; }
        }

        private string _ShareMarkFour;

        public string ShareMarkFour
        {
            get { return _ShareMarkFour; }
            set { _ShareMarkFour = value; }
        }

        private string _ShareMarkFour2;

        public string ShareMarkFour2
        {
            get { return _ShareMarkFour2; }
            set { _ShareMarkFour2 = value; }
        }

        private string _ShareMarkFive;

        public string ShareMarkFive
        {
            get { return _ShareMarkFive; }
            set { _ShareMarkFive = value; }
        }

        private string _ShareMarkFive2;

        public string ShareMarkFive2
        {
            get { return _ShareMarkFive2; }
            set { _ShareMarkFive2 = value; }
        }

        private string _ShareMarkSix;

        public string ShareMarkSix
        {
            get { return _ShareMarkSix; }
            set { _ShareMarkSix = value; }
        }

        private string _ShareMarkSix2;

        /// <summary>
        /// Unquoted form of marker 6, the last of the twelve strings CreateShareMark fills.
        /// </summary>
        public string ShareMarkSix2
        {
            get { return _ShareMarkSix2; }
            set { _ShareMarkSix2 = value; }
        }


    }
}
