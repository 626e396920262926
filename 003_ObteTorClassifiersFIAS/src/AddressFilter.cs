using System;

namespace ObteTor.Classifiers.FIAS
{
    /// <summary>
    /// Common base so a request can carry any filter kind; each subclass sets exactly one search
    /// criterion as a public field.
    /// </summary>
    [System.Serializable]
    public abstract class AddressFilter
    {
    }

    /// <summary>
    /// Фильтр поиска иерархии дочерних элементов по коду уровня класификации
    /// </summary>
    [System.Serializable]
    public class AddressLevelFilter : AddressFilter
    {
        /// <summary>
        /// Код уровня классификации
        /// </summary>
        public AddressLevel AddressLevel;
    }

    /// <summary>
    /// Фильтр поиска адресного объекта по id
    /// </summary>
    [System.Serializable]
    public class AddressIdObjectFilter : AddressFilter
    {
        /// <summary>
        /// id адресного объекта
        /// </summary>
        public ulong IdObject;
    }

    /// <summary>
    /// Фильтр поиска по ранку муниципального адресного объекта
    /// </summary>
    [System.Serializable]
    public class ParentAddressRunkMunFilter : AddressFilter
    {
        /// <summary>
        /// Id родительского адресного объекта
        /// </summary>
        public ulong IdObject;
        /// <summary>
        /// Ранг дочернего адресного объекта
        /// </summary>
        public RankAddressObjectMun AddressRank;

        /// <summary>
        /// Ancestor object ids used to narrow the search alongside IdObject; it may be left null.
        /// </summary>
        public ulong[] AncestorParent;
    }

    /// <summary>
    /// Фильтр поиска по ранку административного адресного объекта
    /// </summary>
    [System.Serializable]
    public class ParentAddressRunkAdmFilter : AddressFilter
    {
        /// <summary>
        /// Id родительского адресного объекта
        /// </summary>
        public ulong IdObject;
        /// <summary>
        /// Ранг дочернего адресного объекта
        /// </summary>
        public RankAddressObjectAdm AddressRank;
    }


    /// <summary>
    /// Фильтр поиска по коду родительского адресного объекта ФИАС
    /// </summary>
    [System.Serializable]
    public class ParentFiasCodeFilter : AddressFilter
    {
        /// <summary>
        /// Код родительского адресного объекта
        /// </summary>
        public Guid ParentFiasCode;
    }

    /// <summary>
    /// Фильтр поиска адресного объекта по коду ФИАС
    /// </summary>
    [System.Serializable]
    public class FiasCodeFilter : AddressFilter
    {
        /// <summary>
        /// Код ФИАС адреса
        /// </summary>
        public Guid FiasCode;
    }

    /// <summary>
    /// Фильтр поиска адресных объектов по вхождению в наименование полной строки
    /// </summary>
    [System.Serializable]
    public class AddressObjectFilter : AddressFilter
    {
        /// <summary>
        /// Matched against the full name string, so the value should include any leading part that
        /// callers expect to appear.
        /// </summary>
        public string NamePrefix;
    }

    /// <summary>
    /// Фильтр поиска адресных объектов по вхождению в наименование части полной строки
    /// </summary>
    [System.Serializable]
    public class AddressObjectNamePartFilter : AddressFilter
    {
        /// <summary>
        /// Matched against a part of the full name rather than the whole string.
        /// </summary>
        public string NamePart;
    }

    /// <summary>
    /// Фильтр поиска адресных объектов по ОКТМО
    /// </summary>
    [System.Serializable]
    public class OktmoFilter : AddressFilter
    {
        /// <summary>
        /// Held as a string, so leading zeros in the code are kept.
        /// </summary>
        public string Oktmo;
    }
}
