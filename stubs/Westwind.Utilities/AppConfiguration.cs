// Stand-in for Westwind.Utilities' configuration classes, which are not served. The provider
// reads the section named ConfigurationSection of the file ConfigurationFile and sets each public
// property of the AppConfiguration subclass from the <add key="..." value="..."/> entry of the
// same name.
using System;
using System.Globalization;
using System.Reflection;
using System.Xml;

namespace Westwind.Utilities.Configuration
{
    public abstract class ConfigurationProviderBase
    {
        public string ConfigurationFile { get; set; }
        public string ConfigurationSection { get; set; }

        public abstract void Read(AppConfiguration config);
    }

    public class ConfigurationFileConfigurationProvider<TAppConfiguration> : ConfigurationProviderBase
        where TAppConfiguration : AppConfiguration
    {
        public override void Read(AppConfiguration config)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(ConfigurationFile);
            XmlNodeList secoes = doc.GetElementsByTagName(ConfigurationSection);
            if (secoes.Count == 0)
                throw new InvalidOperationException("Section " + ConfigurationSection + " not found in " + ConfigurationFile);
            foreach (XmlNode entrada in secoes[0].SelectNodes("add"))
            {
                PropertyInfo propriedade = config.GetType().GetProperty(entrada.Attributes["key"].Value, BindingFlags.Public | BindingFlags.Instance);
                if (propriedade != null && propriedade.CanWrite)
                {
                    propriedade.SetValue(config, Convert.ChangeType(entrada.Attributes["value"].Value, propriedade.PropertyType, CultureInfo.InvariantCulture), null);
                }
            }
        }
    }

    public abstract class AppConfiguration
    {
        public void Initialize(ConfigurationProviderBase provider)
        {
            provider.Read(this);
        }
    }
}
