/*
 * Gives settings stores a shared section/entry/value layer with change notification: subclasses
 * supply raw get, set, list and remove operations, and Profile builds typed reads, existence
 * checks and DataSet conversion on top of them. Each change first goes through RaiseChanging,
 * where a Changing handler can set Cancel to stop it, and RaiseChanged follows once the change is
 * done. A read-only flag makes VerifyNotReadOnly throw, and subclasses call it before writing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;

namespace AlriLor.RENSANEX.Common.Profile
{
    /// <summary>
    /// 프로파일 변경 후 전달되는 정보
    /// </summary>
    public class ProfileChangedArgs : EventArgs
    {
        public ProfileChangedArgs(ProfileChangeType changeType, string section, string entry, object value)
        {
            ChangeType = changeType;
            Section = section;
            Entry = entry;
            Value = value;
        }

        public ProfileChangeType ChangeType { get; private set; }
        public string Section { get; private set; }
        public string Entry { get; private set; }
        public object Value { get; private set; }
    }

    /// <summary>
    /// 프로파일 변경 전 전달되는 정보(Cancel = true 이면 변경하지 않는다)
    /// </summary>
    public class ProfileChangingArgs : ProfileChangedArgs
    {
        public ProfileChangingArgs(ProfileChangeType changeType, string section, string entry, object value)
            : base(changeType, section, entry, value)
        {
        }

        public bool Cancel { get; set; }
    }

    /// <summary>
    /// 섹션/엔트리/값으로 이루어진 설정 저장소의 공통 구현
    /// </summary>
    public abstract class Profile : IProfile
    {
        private string _name;
        private bool _readOnly;

        public event ProfileChangingHandler Changing;
        public event ProfileChangedHandler Changed;

        protected Profile()
        {
            _name = DefaultName;
        }

        protected Profile(string name)
        {
            _name = name;
        }

        /// <summary>
        /// Copies the delegate lists too, so a clone notifies the same subscribers; delegates are
        /// immutable, so subscribing later on either profile doesn't reach the other.
        /// </summary>
        protected Profile(Profile profile)
        {
            _name = profile._name;
            _readOnly = profile._readOnly;
            Changing = profile.Changing;
            Changed = profile.Changed;
        }

        public string Name
        {
            get { return _name; }
            set
            {
                // Order matters: read-only throws first, an unchanged name raises no events, and a
                // cancelled Changing keeps the old name.
                VerifyNotReadOnly();
                if (_name == value)
                    return;
                if (!RaiseChanging(ProfileChangeType.Name, null, null, value))
                    return;
                _name = value;
                RaiseChanged(ProfileChangeType.Name, null, null, value);
            }
        }

        public bool ReadOnly
        {
            get { return _readOnly; }
            // There is no VerifyNotReadOnly call here, so a read-only profile can still be
            // switched back to writable; only a Changing handler can refuse the switch.
            set
            {
                if (_readOnly == value)
                    return;
                if (!RaiseChanging(ProfileChangeType.ReadOnly, null, null, value))
                    return;
                _readOnly = value;
                RaiseChanged(ProfileChangeType.ReadOnly, null, null, value);
            }
        }

        public abstract string DefaultName { get; }

        public abstract object Clone();

        public abstract void SetValue(string section, string entry, object value);

        public abstract object GetValue(string section, string entry);

        public abstract string[] GetEntryNames(string section);

        public abstract string[] GetSectionNames();

        public abstract void RemoveEntry(string section, string entry);

        public abstract void RemoveSection(string section);

        public virtual string GetValue(string section, string entry, string defaultValue)
        {
            object value = GetValue(section, entry);
            return value == null ? defaultValue : value.ToString();
        }

        public virtual int GetValue(string section, string entry, int defaultValue)
        {
            int result;
            object value = GetValue(section, entry);
            // Uses invariant culture with NumberStyles.Integer, so " -42 " parses to -42, while
            // "4,200" or "1.5" falls back to defaultValue.
            return value != null && int.TryParse(value.ToString(), NumberStyles.Integer, CultureInfo.InvariantCulture, out result) ? result : defaultValue;
        }

        public virtual double GetValue(string section, string entry, double defaultValue)
        {
            double result;
            object value = GetValue(section, entry);
            // NumberStyles.Float accepts a decimal point and an exponent but no group separator:
            // "1.5" gives 1.5, "1e3" gives 1000, and "1,5" gives defaultValue.
            return value != null && double.TryParse(value.ToString(), NumberStyles.Float, CultureInfo.InvariantCulture, out result) ? result : defaultValue;
        }

        public virtual bool GetValue(string section, string entry, bool defaultValue)
        {
            object value = GetValue(section, entry);
            if (value == null)
                return defaultValue;
            bool result;
            // "True" or "false" in any letter case is tried first; otherwise an integer counts, so
            // "0" is false, "2" is true and "yes" gives defaultValue.
            if (bool.TryParse(value.ToString(), out result))
                return result;
            int number;
            return int.TryParse(value.ToString(), out number) ? number != 0 : defaultValue;
        }

        public virtual bool HasEntry(string section, string entry)
        {
            string[] entries = GetEntryNames(section);
            // Array.IndexOf uses string equality, so names match case-sensitively; a null list
            // means the section or the store doesn't exist.
            return entries != null && Array.IndexOf(entries, entry) >= 0;
        }

        public virtual bool HasSection(string section)
        {
            string[] sections = GetSectionNames();
            return sections != null && Array.IndexOf(sections, section) >= 0;
        }

        /// <summary>
        /// 섹션마다 테이블 하나, 엔트리마다 컬럼 하나, 값은 첫 행에 담는다.
        /// </summary>
        public virtual DataSet GetDataSet()
        {
            DataSet ds = new DataSet(Name);
            string[] sections = GetSectionNames();
            if (sections == null)
                return ds;

            // For example, a section DATABASE with entries A and B becomes table DATABASE with
            // string columns A and B and a single row holding their values.
            foreach (string section in sections)
            {
                DataTable dt = ds.Tables.Add(section);
                List<object> values = new List<object>();
                foreach (string entry in GetEntryNames(section))
                {
                    dt.Columns.Add(entry, typeof(string));
                    // Reads through the string overload, so a missing value becomes an empty
                    // string and the row never holds null; a repeated entry name would make
                    // Columns.Add throw.
                    values.Add(GetValue(section, entry, string.Empty));
                }
                dt.Rows.Add(values.ToArray());
            }
            return ds;
        }

        public virtual void SetDataSet(DataSet ds)
        {
            if (ds == null)
                throw new ArgumentNullException("ds");
            VerifyNotReadOnly();
            // One Changing event covers the whole DataSet, and cancelling it skips every entry;
            // each SetValue below still raises its own events.
            if (!RaiseChanging(ProfileChangeType.Other, null, null, ds))
                return;

            foreach (DataTable dt in ds.Tables)
            {
                // Only the first row is read, matching the single row GetDataSet writes, and
                // tables with no rows are skipped; DBNull becomes null, which Xml.SetValue turns
                // into removing the entry.
                if (dt.Rows.Count == 0)
                    continue;
                foreach (DataColumn dc in dt.Columns)
                    SetValue(dt.TableName, dc.ColumnName, dt.Rows[0][dc] == DBNull.Value ? null : dt.Rows[0][dc]);
            }
            RaiseChanged(ProfileChangeType.Other, null, null, ds);
        }

        public virtual IReadOnlyProfile CloneReadOnly()
        {
            Profile profile = (Profile)Clone();
            // Sets the field directly instead of going through ReadOnly, so the clone is locked
            // without raising Changing or Changed, and no handler can cancel it.
            profile._readOnly = true;
            return profile;
        }

        protected void VerifyNotReadOnly()
        {
            if (_readOnly)
                throw new InvalidOperationException("읽기전용 프로파일은 변경할 수 없습니다.");
        }

        protected void VerifyName()
        {
            if (string.IsNullOrEmpty(_name))
                throw new InvalidOperationException("프로파일 이름이 없습니다.");
        }

        /// <summary>
        /// Changing 을 알리고, 취소되지 않았으면 true
        /// </summary>
        protected bool RaiseChanging(ProfileChangeType changeType, string section, string entry, object value)
        {
            // With no subscribers nothing can cancel, so the change goes ahead.
            if (Changing == null)
                return true;
            ProfileChangingArgs e = new ProfileChangingArgs(changeType, section, entry, value);
            // All subscribers share one args object, so Cancel ends up however the last handler
            // left it.
            Changing(this, e);
            return !e.Cancel;
        }

        protected void RaiseChanged(ProfileChangeType changeType, string section, string entry, object value)
        {
            if (Changed != null)
                Changed(this, new ProfileChangedArgs(changeType, section, entry, value));
        }
    }
}
