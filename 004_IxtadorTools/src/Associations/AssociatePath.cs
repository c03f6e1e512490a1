using System;
using System.IO;
using System.Collections.Generic;

using Microsoft.Win32;
using System.Security.AccessControl;

namespace Associations
{
    /// <summary>
    /// Copies and renames registry keys with all their values and subkeys.
    /// </summary>
    class RegistryUtilities
    {
        /// <summary>
        /// Rename a subkey of the passed in registry key since 
        /// the Framework totally forgot to include such a handy feature.
        /// </summary>
        /// <param name="parentKey">The parent of the key that you want to rename</param>
        /// <param name="subKeyName">The name of the subkey that you want to rename</param>
        /// <param name="newSubKeyName">The new name of the RegistryKey</param>
        /// <returns>True if succeeds</returns>
        public bool RenameSubKey(RegistryKey parentKey, string subKeyName, string newSubKeyName)
        {
            // The copy must finish before the source tree is deleted. If the copy throws, the
            // source key is left in place.
            CopyKey(parentKey, subKeyName, newSubKeyName);
            parentKey.DeleteSubKeyTree(subKeyName);
            // Failures surface only as exceptions, so the result is true whenever the method
            // returns.
            return true;
        }

        /// <summary>
        /// Copy a registry key.
        /// </summary>
        /// <param name="parentKey">The parent of the key that you want to copy</param>
        /// <param name="keyNameToCopy">The name of the key that you want to copy</param>
        /// <param name="newKeyName">The new name of the copied key</param>
        /// <returns>True if succeeds</returns>
        public bool CopyKey(RegistryKey parentKey, string keyNameToCopy, string newKeyName)
        {
            //Open the sourceKey we are copying from
            using (RegistryKey sourceKey = parentKey.OpenSubKey(keyNameToCopy, RegistryKeyPermissionCheck.ReadWriteSubTree, RegistryRights.FullControl))
            {
                // A missing source key copies nothing and creates no new key.
                if (sourceKey == null)
                    return false;

                //Create new key
                using (RegistryKey destinationKey = parentKey.CreateSubKey(newKeyName, RegistryKeyPermissionCheck.ReadWriteSubTree))
                {
                    // CreateSubKey above opens the key if it already exists, so copying onto an
                    // existing name merges into it and overwrites values with the same name.
                    RecurseCopyKey(sourceKey, destinationKey);
                }
            }
            return true;
        }

        /// <summary>
        /// The recursive entry point for CopyKey().
        /// </summary>
        /// <param name="sourceKey">Should have full control.</param>
        /// <param name="destinationKey"></param>
        private void RecurseCopyKey(RegistryKey sourceKey, RegistryKey destinationKey)
        {
            //copy all the values
            foreach (String valueName in sourceKey.GetValueNames())
            {
                Object objValue = sourceKey.GetValue(valueName);
                // The value kind is passed on so the copy keeps the registry type of the value
                // instead of one inferred from the .NET type.
                RegistryValueKind valKind = sourceKey.GetValueKind(valueName);
                destinationKey.SetValue(valueName, objValue, valKind);
            }

            //For Each subKey 
            //Create a new subKey in destinationKey 
            //Call myself 
            foreach (String sourceSubKeyName in sourceKey.GetSubKeyNames())
            {
                using (RegistryKey sourceSubKey = sourceKey.OpenSubKey(sourceSubKeyName, RegistryKeyPermissionCheck.ReadWriteSubTree, RegistryRights.FullControl))
                using (RegistryKey destSubKey = destinationKey.CreateSubKey(sourceSubKeyName, RegistryKeyPermissionCheck.ReadWriteSubTree))
                {
                    // Depth first: each subkey is fully copied before its next sibling, and
                    // recursion depth follows key nesting.
                    RecurseCopyKey(sourceSubKey, destSubKey);
                }
            }
        }
    }
    public class ProgramIcon
    {
        /// <summary>
        /// Create instance of ProgramIcon
        /// </summary>
        /// <param name="iconPath">Path to valid icon (ex. C:\path\to\icons\AppIcon.ico)</param>
        public ProgramIcon(string iconPath)
        {
            // A null path throws NullReferenceException here.
            IconPath = iconPath.Trim();
        }

        /// <summary>
        /// This variable contains path to icon.
        /// </summary>
        public readonly string IconPath;

        /// <summary>
        /// Is Icon valid (exists in HDD)
        /// </summary>
        public bool IsValid
        {
            get
            {
                FileInfo icon_file = new FileInfo(IconPath);
                // The disk is checked on every read. The extension test ignores case, so a file
                // ending in ".ICO" counts as valid.
                if (icon_file.Exists && icon_file.Extension.Equals(".ico", StringComparison.OrdinalIgnoreCase))
                    return true;
                else
                    return false;
            }
        }
    }
    public class OpenWithList
    {
        /// <summary>
        /// Gets list of programs for OPEN WITH handler
        /// </summary>
        /// <param name="openWithPaths">Full path to programs</param>
        /// <remarks>Paths will be converted to exe file names</remarks>
        public OpenWithList(string[] openWithPaths)
        {
            List<string> lst = new List<string>();
            foreach (string item in openWithPaths)
            {
                FileInfo app = new FileInfo(item);
                // Only the file name part is kept: "C:\Apps\editor.exe" becomes "editor.exe".
                // Order and duplicates are preserved.
                lst.Add(app.Name);
            }
            List = lst.ToArray();
        }

        /// <summary>
        /// Contains list of programs
        /// </summary>
        public readonly string[] List;

    }
    public class ExecApplication
    {
        /// <summary>
        /// Create instance of ExecApplication
        /// </summary>
        /// <param name="appPath">Path to .exe file</param>
        public ExecApplication(string appPath)
        {
            Path = appPath.Trim();
        }

        /// <summary>
        /// Path to .exe file
        /// </summary>
        public readonly string Path;

        /// <summary>
        /// Is Application exe file valid (exists in HDD)
        /// </summary>
        public bool IsValid
        {
            get
            {
                FileInfo app_file = new FileInfo(Path);
                // Only existence is checked; unlike ProgramIcon, any extension is accepted.
                if (app_file.Exists)
                    return true;
                else
                    return false;
            }
        }
    }
}
