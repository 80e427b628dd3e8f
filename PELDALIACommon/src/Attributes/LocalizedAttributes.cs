/*
 * Three attributes wrap the standard category, description and display-name attributes so that the
 * text passed to their constructors becomes a key into a ResourceManager built from the given
 * resource type, and a fourth attribute bundles all three for one property. Each wrapper's Value
 * looks the key up when a manager exists and otherwise returns the key itself. Each wrapper also
 * routes the standard getter through Value, so code reading the standard property receives the
 * looked-up text. Static GetValue uses reflection to read that text from an enum member or from a
 * type.
 */
using System;
using System.Text;
using System.ComponentModel;
using System.Resources;

namespace PELDALIA.Common.Attributes
{
    [AttributeUsage(AttributeTargets.All)]
    public class LocalizedCategoryAttribute : CategoryAttribute, ILocalizedAttribute
    {
        /// <summary>
        /// Null when no resource type was given; then IsLocalized is false and Value returns the
        /// raw category key.
        /// </summary>
        private ResourceManager _resources;

        public LocalizedCategoryAttribute(String category, Type resources)
            : base(category)
        {
            _resources = (resources != null) ? new ResourceManager(resources) : null;
        }

        /// <summary>
        /// The base class calls this to localize its category text. It answers with Value, which
        /// does the resource lookup itself, so the value argument is ignored.
        /// </summary>
        protected override string GetLocalizedString(string value)
        {
            return Value;
        }

        public bool IsLocalized
        {
            get
            {
                // Needs both a manager and a non-null key; if either is missing, Value passes the
                // key through unchanged.
                return _resources != null && Category != null;
            }
        }

        public virtual ResourceManager Resources
        {
            get
            {
                return _resources;
            }
            set
            {
                _resources = value;
            }
        }

        public virtual String Value
        {
            get
            {
                try
                {
                    // ResourceManager.GetString returns null for a key that is absent from the
                    // resources, so a missing entry yields null rather than the key.
                    return IsLocalized ? _resources.GetString(Category) : Category;
                }
                catch
                {
                    // Lookup failures, such as a resource set that cannot be found, become a
                    // shared placeholder text instead of an exception reaching the caller or a
                    // property grid.
                    return Properties.LResources.LocalizedAttribute_NoValue;
                }
            }
        }

        /// <summary>
        /// Accepts an enum value or any other object; returns null for a null argument or when no
        /// matching attribute is found.
        /// </summary>
        public static String GetValue(Object field)
        {
            if (field != null)
            {
                Object attribute;
                // For an enum value the attribute is read from the member field named by ToString,
                // e.g. Color.Red reads the field Red. For other objects, or when no such field
                // exists (a combined flags value prints as "A, B"), the object's type is searched,
                // including inherited attributes.
                foreach(Object attributes in ((System.Reflection.MemberInfo)(field is Enum ? field.GetType().GetField(field.ToString()) : null) ?? field.GetType()).GetCustomAttributes(typeof(LocalizedCategoryAttribute), true))
                {
                    attribute = attributes;
                    if(attribute != null && attribute is LocalizedCategoryAttribute)
                    {
                        // The first matching attribute wins; any later ones are ignored.
                        return (attribute as LocalizedCategoryAttribute).Value;
                    }
                }
            }
            return null;
        }
    }

    [AttributeUsage(AttributeTargets.All)]
    public class LocalizedDescriptionAttribute : DescriptionAttribute, ILocalizedAttribute
    {
        private ResourceManager _resources;

        public LocalizedDescriptionAttribute(String description, Type resources)
            : base(description)
        {
            _resources = (resources != null) ? new ResourceManager(resources) : null;
        }

        /// <summary>
        /// Routes the standard Description through the lookup, so anything reading
        /// DescriptionAttribute.Description sees the localized text.
        /// </summary>
        public override String Description
        {
            get
            {
                return Value;
            }
        }

        public bool IsLocalized
        {
            get
            {
                // Reads base.Description for the raw key. Using this class's Description would
                // call Value, which calls IsLocalized again, and would recurse without end.
                return _resources != null && base.Description != null;
            }
        }

        public virtual ResourceManager Resources
        {
            get
            {
                return _resources;
            }
            set
            {
                _resources = value;
            }
        }

        public virtual String Value
        {
            get
            {
                try
                {
                    // Same lookup-or-passthrough rule as the category attribute, keyed by the raw
                    // description.
                    return IsLocalized ? _resources.GetString(base.Description) : base.Description;
                }
                catch
                {
                    return Properties.LResources.LocalizedAttribute_NoValue;
                }
            }
        }

        public static String GetValue(Object field)
        {
            if (field != null)
            {
                Object attribute;
                foreach (Object attributes in ((System.Reflection.MemberInfo)(field is Enum ? field.GetType().GetField(field.ToString()) : null) ?? field.GetType()).GetCustomAttributes(typeof(LocalizedDescriptionAttribute), true))
                {
                    attribute = attributes;
                    if (attribute != null && attribute is LocalizedDescriptionAttribute)
                    {
                        return (attribute as LocalizedDescriptionAttribute).Value;
                    }
                }
            }
            return null;
        }
    }

    [AttributeUsage(AttributeTargets.All)]
    public class LocalizedDisplayNameAttribute : DisplayNameAttribute, ILocalizedAttribute
    {
        private ResourceManager _resources;

        public LocalizedDisplayNameAttribute(String name, Type resources)
            : base(name)
        {
            _resources = (resources != null) ? new ResourceManager(resources) : null;
        }

        public override String DisplayName
        {
            get
            {
                // As with Description, anything reading DisplayName gets the looked-up text.
                return Value;
            }
        }

        public bool IsLocalized
        {
            get
            {
                // base.DisplayName supplies the raw key for the same reason as in the description
                // attribute: the overridden getter would recurse.
                return _resources != null && base.DisplayName != null;
            }
        }

        public virtual ResourceManager Resources
        {
            get
            {
                return _resources;
            }
            set
            {
                _resources = value;
            }
        }

        public virtual String Value
        {
            get
            {
                try
                {
                    return IsLocalized ? _resources.GetString(base.DisplayName) : base.DisplayName;
                }
                catch
                {
                    return Properties.LResources.LocalizedAttribute_NoValue;
                }
            }
        }

        public static String GetValue(Object field)
        {
            if (field != null)
            {
                Object attribute;
                foreach (Object attributes in ((System.Reflection.MemberInfo)(field is Enum ? field.GetType().GetField(field.ToString()) : null) ?? field.GetType()).GetCustomAttributes(typeof(LocalizedDisplayNameAttribute), true))
                {
                    attribute = attributes;
                    if (attribute != null && attribute is LocalizedDisplayNameAttribute)
                    {
                        return (attribute as LocalizedDisplayNameAttribute).Value;
                    }
                }
            }
            return null;
        }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class LocalizedPropertyAttribute : Attribute, ILocalizedAttribute
    {
        // Atributes attached to the property
        private LocalizedDisplayNameAttribute _display_name;
        private LocalizedDescriptionAttribute _description;
        private LocalizedCategoryAttribute _category;
        // atribute class resources
        private ResourceManager _resources;

        /// <summary>
        /// Each inner attribute gets the same resource type and builds its own ResourceManager, and
        /// this class builds one more, so the four do not share an instance.
        /// </summary>
        public LocalizedPropertyAttribute(String display_name, String description, String category, Type resources)
        {
            _display_name = new LocalizedDisplayNameAttribute(display_name, resources);
            _description = new LocalizedDescriptionAttribute(description, resources);
            _category = new LocalizedCategoryAttribute(category, resources);
            _resources = (resources != null) ? new ResourceManager(resources) : null;
        }

        /// <summary>
        /// Leaves the category null.
        /// </summary>
        public LocalizedPropertyAttribute(String display_name, String description, Type resources)
            : this(display_name, description, null, resources)
        {
        }

        /// <summary>
        /// Leaves both description and category null; LocalizedDescription then returns null,
        /// because the description attribute passes its null key through.
        /// </summary>
        public LocalizedPropertyAttribute(String display_name, Type resources)
            : this(display_name, null, resources)
        {
        }

        public virtual String LocalizedDisplayName
        {
            get
            {
                // Goes through the overridden DisplayName, so this is the looked-up text. The
                // DisplayName property below returns the inner attribute object itself.
                return _display_name.DisplayName;
            }
        }

        public virtual LocalizedDisplayNameAttribute DisplayName
        {
            get
            {
                return _display_name;
            }
        }

        public virtual String LocalizedDescription
        {
            get
            {
                return _description.Description;
            }
        }

        public virtual LocalizedDescriptionAttribute Description
        {
            get
            {
                return _description;
            }
        }

        public virtual String LocalizedCategory
        {
            get
            {
                // Read through the base Category getter, which localizes by calling
                // GetLocalizedString.
                return _category.Category;
            }
        }

        public virtual LocalizedCategoryAttribute Category
        {
            get
            {
                return _category;
            }
        }

        public bool IsLocalized
        {
            get
            {
                // True whenever a resource type was supplied, whether or not any key is null.
                return _resources != null;
            }
        }

        public virtual ResourceManager Resources
        {
            get
            {
                return _resources;
            }
            set
            {
                // Replacing this manager leaves the managers inside the three inner attributes
                // unchanged.
                _resources = value;
            }
        }

        public virtual String Value
        {
            get
            {
                // This class holds no text of its own; the looked-up strings come from the
                // Localized* properties.
                return null;
            }
        }
    }
}
