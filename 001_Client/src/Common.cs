/*
 * Static WPF helpers shared across the client. They walk the visual tree down to collect controls
 * of a type, walk the logical or visual tree up to the nearest ancestor of a type, and hash a
 * string with MD5 into hex text. The tree helpers recurse and stop on a null object, so at the end
 * of a tree they yield nothing or return null rather than throwing.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows;
using System.Windows.Media;
using System.Security.Cryptography;
using System.Collections;
using System.Windows.Controls.Primitives;

namespace Client
{
    public class Common
    {
        #region 获得所有子控件
        /// <summary>
        /// Lazy depth-first walk: each child is yielded if it matches, and then its own subtree is
        /// searched. Matches nested inside other matches are therefore returned too, parents before
        /// their descendants. Nothing runs until the result is enumerated.
        /// </summary>
        public static IEnumerable<T> FindVisualChildren<T>(DependencyObject depObj) where T : DependencyObject
        {
            if (depObj != null)
            {
                for (int i = 0; i < VisualTreeHelper.GetChildrenCount(depObj); i++)
                {
                    DependencyObject child = VisualTreeHelper.GetChild(depObj, i);
                    if (child != null && child is T)
                    {
                        yield return (T)child;
                    }

                    foreach (T childOfChild in FindVisualChildren<T>(child))
                    {
                        yield return childOfChild;
                    }
                }
            }
        }
        #endregion 获得所有子控件

        #region 获得父控件 如父是想要的类型 则返回 否则一直向上找
        ///   <summary>   
        ///   查找逻辑树中的父控件   
        ///   </summary>   
        ///   <typeparam   name="T">查找的父控件类型</typeparam>   
        ///   <param   name="depObj">给定控件</param>   
        ///   <returns></returns>   
        public static T FindLogicalParent<T>(DependencyObject depObj) where T : DependencyObject
        {
            if (depObj != null)
            {
                // The search starts at the parent, so depObj itself is never returned even when it
                // is a T.
                DependencyObject parentObject = LogicalTreeHelper.GetParent(depObj);

                if (parentObject is T)
                {
                    return parentObject as T;
                }
                else
                {
                    // At the root GetParent gives null, and the recursive call then returns
                    // default(T), which is null.
                    return FindLogicalParent<T>(parentObject);
                }
            }

            return default(T);
        }

        ///   <summary>   
        ///   查找可视化树中的父控件   
        ///   </summary>   
        ///   <typeparam   name="T">查找的父控件类型</typeparam>   
        ///   <param   name="depObj">给定控件</param>   
        ///   <returns></returns>   
        public static T FindVisualParent<T>(DependencyObject depObj) where T : DependencyObject
        {
            if (depObj != null)
            {
                DependencyObject parentObject = VisualTreeHelper.GetParent(depObj);

                if (parentObject is T)
                {
                    return parentObject as T;
                }
                else
                {
                    return FindVisualParent<T>(parentObject);
                }
            }

            return default(T);

        }
        #endregion 获得父控件 如父是想要的类型 则返回 否则一直向上找

        #region MD5加密
        public static string GetMD5Hash(string input)
        {
            //转换为字节类型
            byte[] source = Encoding.Default.GetBytes(input);

            // Bytes come from Encoding.Default, the system code page, so non-ASCII input can hash
            // differently on machines set to another code page.
            MD5 md5 = new MD5CryptoServiceProvider();
            //使用md5加密
            byte[] bHash = md5.ComputeHash(source);

            // BitConverter writes each byte as two upper-case hex digits separated by dashes;
            // removing the dashes leaves a 32-character string for the 16-byte hash.
            return BitConverter.ToString(bHash).Replace("-", "");
        }
        #endregion MD5加密

    }
}
