using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Tools.Correction

{
    /// <summary>
    /// Represents the correction model used to store details about lines, serials, batches, and bins.
    /// </summary>
    public class CorrectionModel
    {

        /// <summary>
        /// Gets or sets the list of lines.
        /// </summary>
        public List<Row> Lines { get; set; }


        /// <summary>
        /// Initializes a new instance of the <see cref="CorrectionModel"/> class.
        /// </summary>
        public CorrectionModel()
        {

        }

    }

    /// <summary>
    /// Represents a specific line item, including serials, batches, and bins.
    /// </summary>
    public class Row
    {

        /// <summary>
        /// Gets or sets the list of serials for this line.
        /// </summary>
        public List<Serial> Serials { get; set; }

        /// <summary>
        /// Gets or sets the list of batches for this line.
        /// </summary>
        public List<Batch> Batches { get; set; }

        /// <summary>
        /// Gets or sets the list of bins for this line.
        /// </summary>
        public List<Bin> Bins { get; set; }

        /// <summary>
        /// Gets or sets the total line value.
        /// </summary>
        public decimal LineTotal { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="Row"/> class.
        /// </summary>
        public Row()

        {

        }

        /// <summary>
        /// Represents a serial number used for tracking inventory.
        /// </summary>
        public class Serial
        {

            /// <summary>
            /// Initializes a new instance of the <see cref="Serial"/> class.
            /// </summary>
            public Serial()

            {

            }
        }

        /// <summary>
        /// Represents a batch number used for tracking inventory.
        /// </summary>
        public class Batch
        {

            /// <summary>
            /// Initializes a new instance of the <see cref="Batch"/> class.
            /// </summary>
            public Batch()

            {

            }

        }

        /// <summary>
        /// Represents a bin or storage location used for tracking inventory.
        /// </summary>
        public class Bin
        {

            /// <summary>
            /// Gets or sets the bin's absolute entry identifier.
            /// </summary>
            public int BinAbs { get; set; }

            /// <summary>
            /// Gets or sets the quantity in this bin.
            /// </summary>
            public decimal Qty { get; set; }


            /// <summary>
            /// Initializes a new instance of the <see cref="Bin"/> class.
            /// </summary>
            public Bin()

            {

            }
        }
    }
}
