/*
 * Injects entity groups into an object's fields by reflection. Each instance field with a group-by
 * or group-exclude attribute gets the group that ProcessingEntities returns for a filter built
 * from those attributes. Fields with neither attribute are left unchanged.
 */
using System.Reflection;

namespace Homebrew
{
	public class ProcessingGroupAttributes
	{
		public static ProcessingGroupAttributes Default;

		public ProcessingGroupAttributes()
		{ }

		public void Setup(object b)
		{
			System.Type bType = b.GetType();
			// Private fields declared on base classes are not returned here, so only this type's
			// private fields and its public inherited fields are scanned.
			FieldInfo[] fields = bType.GetFields(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
			int fieldsCount = fields.Length;

			FilterMask tmpFilter;
			bool isFilter = false;

			for (int i = 0; i < fieldsCount; i++)
			{
				FieldInfo currField = fields[i];

				GroupByAttribute filter = System.Attribute.GetCustomAttribute(fields[i], typeof(GroupByAttribute)) as GroupByAttribute;
				// A fresh mask for each field keeps one field's filters from carrying into the
				// next.
				tmpFilter = new FilterMask();

				if (filter != null)
				{
					isFilter = true;
					tmpFilter.groupFilter = filter.filter;
				}

				GroupExcludeAttribute filterExclude = System.Attribute.GetCustomAttribute(fields[i], typeof(GroupExcludeAttribute)) as GroupExcludeAttribute;

				if (filterExclude != null)
				{
					isFilter = true;
					tmpFilter.groupFilterExclude = filterExclude.filter;
				}

				if (isFilter)
				{
					Group group = ProcessingEntities.Default.AddGetgroup(tmpFilter);
					currField.SetValue(b, group);
				}

				// Reset so the next field is assigned only if it has its own attribute.
				isFilter = false;
			}
		}
	}
}
