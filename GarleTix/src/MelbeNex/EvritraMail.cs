/*
 * Keeps one process-wide list of EvritraMailItem entries, each tied to an Outlook item object, and
 * offers add, find and remove over that list. Instance builds the single object on first access,
 * and the private constructor leaves that as the only way to get one. Add skips an entry whose
 * OutlookMailItem is already in the list, and Find returns the first entry holding the same object
 * or null. Every method writes debug lines through a logger made on first use and catches any
 * exception, logging it instead of passing it on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace MelbeNex
{
    ///<summary>
    ///保存正在处于上传附件流程的项
    ///</summary>
    public class EvritraMail
    {
        private static EvritraMail instance;
        /// <summary>
        /// getter for property instance.
        /// </summary>
        /// <value>The single instance.</value>
        public static EvritraMail Instance
        {
            get
            {
                // Created on the first read and reused after that; the private constructor keeps
                // outside code from making a second list.
                if (instance == null)
                {
                    instance = new EvritraMail();
                }

                return instance;
            }
        }

        private CommonHelper.Def.ILogger logger;
        public CommonHelper.Def.ILogger Logger
        {
            get
            {
                if (logger == null)
                {
                    // The logger is made only once, named after the runtime type, and every method
                    // below writes through this property.
                    logger = CommonHelper.LoggerManager.Instance.Create(CommonHelper.Enum.LayerEnum.LENOVOMAIL, GetType().ToString());
                }
                return logger;
            }
        }

        //保存正在处于上传附件流程的项
        private List<EvritraMailItem> evritraMailItemList = new List<EvritraMailItem>();

        private EvritraMail()
        {
        }


        /// <summary>
        /// getter & setter for property EvritraMailItemList
        /// </summary>
        /// <value>The new value of  EvritraMailItemList.</value>
        public List<EvritraMailItem> EvritraMailItemList
        {
            get
            {
                return evritraMailItemList;
            }
            set
            {
                // Assigning replaces the whole list, so entries added earlier are no longer seen
                // by Add, Find or Remove.
                evritraMailItemList = value;
            }
        }

        /// <summary>
        /// 增加LenovoMailItem 项
        /// </summary>
        /// <param name="lenovomailitem"></param>
        public void AddEvritraMailItem(EvritraMailItem lenovomailitem)
        {
            try
            {

                Logger.Debugs("AddEvritraMailItem Begin Add EvritraMailItem; EvritraMailItemList.Count = " + this.EvritraMailItemList.Count);

                // Duplicates are judged by the Outlook object, not by the wrapper: adding two
                // different wrappers for the same Outlook item keeps only the first one.
                bool isFind = false;
                foreach (EvritraMailItem mailitem in this.EvritraMailItemList)
                {
                    // Both operands are typed object, so == compares references; two distinct
                    // objects for the same mail do not match.
                    if (mailitem.OutlookMailItem == lenovomailitem.OutlookMailItem)
                    {
                        isFind = true;
                        break;
                    }
                }

                if (!isFind)
                {
                    this.EvritraMailItemList.Add(lenovomailitem);
                }
                Logger.Debugs("AddEvritraMailItem End Add EvritraMailItem; EvritraMailItemList.Count = " + this.EvritraMailItemList.Count);
            }
            catch (Exception ex)
            {
                Logger.Debugs("AddEvritraMailItem Ex...");
                Logger.Debugs(ex);
            }
        }

        /// <summary>
        /// 根据outlookmailitem查找LenovoMailItem 项
        /// </summary>
        /// <param name="outlookMailItem"></param>
        /// <returns></returns>
        public EvritraMailItem FindEvritraMailItem(object outlookMailItem)
        {
            try
            {
                Logger.Debugs("FindEvritraMailItem Begin...");
                EvritraMailItem findEvritraMailItem = null;
                foreach (EvritraMailItem mailitem in this.EvritraMailItemList)
                {
                    // Reference comparison as in Add; a null argument matches the first entry
                    // whose OutlookMailItem is also null.
                    if (mailitem.OutlookMailItem == outlookMailItem)
                    {
                        findEvritraMailItem = mailitem;
                        break;
                    }

                }
                Logger.Debugs("FindEvritraMailItem End...");
                // Null here means no entry holds this Outlook object.
                return findEvritraMailItem;
            }
            catch (Exception ex)
            {
                Logger.Debugs("FindEvritraMailItem Ex...");
                Logger.Debugs(ex);
                // A failure also returns null, so callers cannot tell an error from an item that
                // is not tracked.
                return null;
            }
        }

        /// <summary>
        /// 移除LenovoMailItem 项
        /// </summary>
        /// <param name="lenovomailitem"></param>
        public void RemoveEvritraMailItem(EvritraMailItem lenovomailitem)
        {
            try
            {
                Logger.Debugs("RemoveEvritraMailItem Begin... Remove EvritraMailItem; EvritraMailItemList.Count = " + this.EvritraMailItemList.Count);
                // EvritraMailItem does not override Equals, so this removes the first entry that
                // is this very instance; a null or unknown item leaves the list unchanged.
                this.EvritraMailItemList.Remove(lenovomailitem);
                Logger.Debugs("RemoveEvritraMailItem End... Remove EvritraMailItem; EvritraMailItemList.Count = " + this.EvritraMailItemList.Count);
            }
            catch (Exception ex)
            {
                Logger.Debugs("RemoveEvritraMailItem Ex...");
                Logger.Debugs(ex);
            }
        }
    }
}
