using System;
using System.Configuration;
using System.ServiceModel;
using System.ServiceModel.Configuration;
using System.ServiceModel.Description;

namespace ObteTor.Classifiers
{
    /// <summary>
    /// ServiceHost с возможностью загрузить конфигурацию сервиса
    /// <para>Возможность загрузки конфигурации сервиса в ServiceHost появилась только в .net 4. Данный класс уже предусматривает эту возможность: 
    /// он содержит метод LoadConfig, однако нельзя использовать etxernal configuration sources в web.config (p:ApplicationSource.Name="service.json"), то есть нельзя перенести конфигурацию сервиса(configstions) в несколько файлов.
    /// Для того чтобы одновременно можно было настраивать конфигурацию сервиса в отдельный файл (часто это необходимо, например, для Dev, Test, Prod конфигураций) и в то же время всегда иметь возможность переносить конфигурацию
    /// сервиса в несколько файлов при необходимости - данный класс. Данный класс позволяет найти в текущем web.config конфигурацию сервиса и самостоятельно загрузить ее в ServiceHost.</para>
    /// </summary>
    internal sealed class FiasConfigurableServiceHost : ServiceHost
    {
        #region Construction

        /// <summary>
        /// Инициализирует новый экземпляр класса <see cref="FiasConfigurableServiceHost" />.
        /// </summary>
        /// <param name="serviceConfig">Конфигурация сервиса, которую нужно загрузить в хост</param>
        /// <param name="publishingService">Опубликовываемый сервис</param>
        public FiasConfigurableServiceHost(ServiceElement serviceConfig, object publishingService) : base(publishingService)
        {
            if (serviceConfig == null)
            {
                throw new ArgumentNullException(nameof(serviceConfig));
            }

            // The configuration is loaded in the constructor, after the base constructor has run,
            // so it is applied from the ServiceElement passed in and not looked up by service
            // name.
            LoadConfig(serviceConfig);
        }

        /// <summary>
        /// Создает <see cref="FiasConfigurableServiceHost" />, используя настройки сервиса, описанные в exe-файле конфигурации.
        /// </summary>
        /// <param name="configuration">exe-файл конфигурации, в котором нужно найти секцию настроек сервиса, хост.</param>
        /// <param name="serviceName">Имя секции настроек конфигурации сервиса, которую нужно загрузить. 
        /// Секция настроек конфигурации сервиса имеет тип <see cref="ServiceElement"/></param>
        /// <param name="publishingService">Сервис, для которого будет создан хост, и который будет хоститься.</param>
        /// <returns>Созданный хост для сервиса</returns>
        /// <exception cref="System.ArgumentNullException">configuration - В качестве параметра получено значение null.</exception>
        public static FiasConfigurableServiceHost CreateConfigurableServiceHost(Configuration configuration, string serviceName, object publishingService)
        {
            if (configuration == null)
            {
                throw new ArgumentNullException(nameof(configuration));
            }
            // publishingService is checked here as well because the base constructor receives it
            // before the instance constructor can validate anything.
            if (publishingService == null)
            {
                throw new ArgumentNullException(nameof(publishingService));
            }

            if (string.IsNullOrEmpty(serviceName))
            {
                throw new ArgumentException("Argument is null or empty", nameof(serviceName));
            }

            // GetSectionGroup returns null when the file has no system.serviceModel group, which
            // is turned into a readable error naming the file.
            var serviceModel = ServiceModelSectionGroup.GetSectionGroup(configuration);
            if (serviceModel == null)
            {
                throw new InvalidOperationException("В конфигурации [" + configuration.FilePath +
                                                    "] отсутствует секция настроек сервисов WCF с описанием сервиса: " + serviceName);
            }

            var services = serviceModel.Services.Services;
            ServiceElement serviceDefinition = null;

            // The collection is iterated as object and cast, so entries that are not
            // ServiceElement are skipped instead of failing.
            foreach (object elem in services)
            {
                var supposeServiceDefinition = elem as ServiceElement;
                // The match is ordinal and case-sensitive; the first element with that name wins,
                // later duplicates are ignored.
                if (supposeServiceDefinition != null && serviceName.Equals(supposeServiceDefinition.Name, StringComparison.Ordinal))
                {
                    serviceDefinition = supposeServiceDefinition;
                    break;
                }
            }

            // A missing section is reported with the file path so the wrong configuration file can
            // be spotted.
            if (serviceDefinition == null)
            {
                throw new InvalidOperationException("Ошибка создания сервиса. Секция типа ["
                                                    + typeof(ServiceElement).FullName + "] с именем [" +
                                                    serviceName + "] не найдера в конфигурации [" + configuration.FilePath + "].");
            }

            return new FiasConfigurableServiceHost(serviceDefinition, publishingService);
        }

        #endregion

        #region ServiceHost members

        /// <summary>
        /// Специальный метод хоста. На него рассчитывают все конструкторы ServiceHost, которые принимают
        /// в качестве параметра implementedContracts или baseAddresses.. К сожалению, на данный момент нельзя
        /// изменить эту настройку, но может кто-то захочет реализовать поведение, при котором не переопределенному методу ApplyConfiguration
        /// будет отдаваться полное управление по загрузке конфигурации.
        /// </summary>
        protected override void ApplyConfiguration()
        {
            // Does not work here. ServiceHost must know about service name :(
        }

        #endregion

        #region Логика загрузки конфигурации в хост

        /// <summary>
        /// Специальный метод позволяет по содержимому секции файла настроек загрузить 
        /// конфигурацию конкретного сервиса.
        /// </summary>
        /// <param name="serviceConfig">
        /// Секция файла настроек, которую необходимо загрузить для конфигурации сервиса.
        /// Является узлом &lt;service&gt; файла web.config или узлом &lt;Service&gt; файла ServiceModel.config.
        /// Поддеревья этого узла описывают конфигурацию конкретного сервиса, который будет отображаться хостом.
        /// Из этого дерева можно получить адреса конечных точек, контракты конечных точек, информацию о привязках, поведениях 
        /// и адреса
        /// </param>
        [System.Security.SecuritySafeCritical]
        internal void LoadConfig(ServiceElement serviceConfig)
        {
            if (serviceConfig == null)
            {
                throw new ArgumentNullException(nameof(serviceConfig));
            }

            // LoadConfigurationSection fills endpoints, bindings and behaviors from the element;
            // it has to run before Open, which is why it runs in the constructor.
            LoadConfigurationSection(serviceConfig);
        }

        #endregion
    }
}
