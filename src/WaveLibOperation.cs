/*
 * Gives one shared instance, created on first access through Instance, and two fixed paths built
 * from the application base directory that point into sibling folders one level up.
 */
using Microsoft.Win32;
using System;
using System.IO;
using Util;
using System.Windows;

namespace SimDb_BELTALOR
{
    public class WaveLibOperation
    {
        public static WaveLibOperation Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new WaveLibOperation();
                }
                return instance;
            }
        }
        public WaveLibOperation()
        {
        }

        /// <summary>
        /// The ".." is kept in the string as is, and the operating system resolves it when the path
        /// is opened.
        /// </summary>
        public static readonly string FilePathTemplate = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"../TemplateFile/WaveToMt.xls");

        public static readonly string FilePathWaveLibData = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"../WaveLibData/");
        private static WaveLibOperation instance = null;
    }
}
