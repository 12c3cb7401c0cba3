using UnityEngine;

/// <summary>
/// One table row as read; fields follow the column names in each summary, so renaming a field can
/// break row mapping.
/// </summary>
[JalvoNor.SQLite.Table("AquaDecoTable")]
public class AquariumDecoRawData
{
        /// <summary>
        /// aqua_decoation__decoation_id
        /// </summary>
        public int id;
        /// <summary>
        /// aqua_decoation__decoation_name
        /// </summary>
        public int name;

        /// <summary>
        /// aqua_decoation__decoation_capacity
        /// </summary>
        public int fish_capacity;

        /// <summary>
        /// aqua_decoation__init
        /// </summary>
        public bool init_provide;

        /// <summary>
        /// 금액타입
        /// </summary>
        public AquariumObjCostType cost_type;

        /// <summary>
        /// 금액
        /// </summary>
        public int cost_value;

        /// <summary>
        /// aqua_decoation__category
        /// </summary>
        public int category;

        /// <summary>
        /// aqua_decoation__except
        /// </summary>
        public int limit_buy;

        /// <summary>
        /// aqua_decoation__decoation_object
        /// </summary>
        public string object_name;

        /// <summary>
        /// aqua_decoation__thumbnail_image
        /// </summary>
        public string thumbnail_image;

        /// <summary>
        /// aqua_decoation__bho_thumbnail_image
        /// </summary>
        public string child_object;

        /// <summary>
        /// aqua_decoation__touch_sound
        /// </summary>
        public string touch_sound;

        public string assetName;

        public int value;

        public float offsetY;
}
