namespace PELDALIA.Common.UI {
    using System.Collections.Generic;
    using System.Windows.Forms;
    using System.Drawing;
    using System.ComponentModel;
    using System.Windows.Forms.VisualStyles;

    /// <summary>
    /// TreeView avec des boutons spéciaux
    /// </summary>
    internal class StatesTreeView : TreeView {
        /// <summary>
        /// type de boîte à utiliser
        /// </summary>
        private BoxTypes _boxes;

        /// <summary>
        /// Une image mixed
        /// </summary>
        private Image _mixed;

        /// <summary>
        /// Images personnalisées
        /// </summary>
        private Image[] _custom_images;

        /// <summary>
        /// indique si cocher un noeud indéterminé doit le cocher
        /// </summary>
        private bool _mixed_node_checked_checks;

        /// <summary>
        /// enum possible pour les boites à cocher
        /// </summary>
        public enum BoxTypes {
            [Description("None")]
            NONE,
            [Description("Check Boxes")]
            CHECKBOXES,
            [Description("Mixed Check Boxes")]
            MIXED_CHECKBOXES,
            [Description("Radio Buttons")]
            RADIOBUTTONS,
            [Description("Custom Images")]
            CUSTOM
        }

        /// <summary>
        /// Constructeur de l'objet
        /// </summary>
        public StatesTreeView()
            : base() {
            // Rendering needs visual styles: VisualStyleRenderer throws InvalidOperationException
            // when they are disabled or the element is undefined, so construction fails then.
            _mixed = getImage(VisualStyleElement.Button.CheckBox.MixedNormal);
        }

        /// <summary>
        /// Récupère/Spécifie si le fait de cocher un noeud indéterminé doit le cocher
        /// </summary>
        [Category("Behavior")]
        public bool MixedNodeCheckedChecks {
            get {
                return _mixed_node_checked_checks;
            }
            set {
                _mixed_node_checked_checks = value;
            }
        }

        /// <summary>
        /// Récupère/Spécifie le type de boîtes à utiliser
        /// </summary>
        [Category("Appearance")]
        public BoxTypes Boxes {
            get {
                return _boxes;
            }
            set {
                _boxes = value;

                // A fresh list on every set drops the images of the previous style; NONE leaves it
                // empty.
                StateImageList = new ImageList();
                switch(_boxes) {
                    case BoxTypes.CHECKBOXES:
                    case BoxTypes.MIXED_CHECKBOXES:
                    case BoxTypes.RADIOBUTTONS:
                    case BoxTypes.CUSTOM:
                        // Every type but NONE uses the same images; they are added once CustomImages
                        // is set.
                        if(_custom_images != null) {
                            StateImageList.Images.AddRange(_custom_images);
                        }
                        break;
                }

                CheckBoxes = _boxes != BoxTypes.NONE;
            }
        }

        /// <summary>
        /// Récupère/Spécifie les images personnalisées
        /// </summary>
        [Category("Appearance")]
        public Image[] CustomImages {
            get {
                return _custom_images;
            }
            set {
                // The state image list is rebuilt with the new images for the current box type.
                _custom_images = value;
                Boxes = _boxes;
            }
        }

        /// <summary>
        /// Paint on screen the component
        /// </summary>
        /// <param name="e">arguments</param>
        protected override void OnPaint(PaintEventArgs e) {
            base.OnPaint(e);
        }

        /// <summary>
        /// Récupère une image à partir d'un élément style
        /// </summary>
        /// <param name="element">élément style</param>
        /// <returns>l'image correspondante</returns>
        private Image getImage(VisualStyleElement element) {
            Image img = null;

            // Récupération du contexte graphique
            using(Graphics g = CreateGraphics()) {

                // Récupération du rendu
                VisualStyleRenderer r = new VisualStyleRenderer(element);

                // Récupération de la taille de la checkbox
                Rectangle rect = new Rectangle(new Point(0, 0), r.GetPartSize(g, ThemeSizeType.Draw));

                // Redéfinition de la zone de dessin
                g.Clip = new Region(rect);

                // draw the CheckBox
                Bitmap bmp = new Bitmap(rect.Width, rect.Height);
                using(Graphics bg = Graphics.FromImage(bmp)) {
                    r.DrawBackground(bg, rect);
                }

                // Image from bitmap
                img = bmp;
            }
            return img;
        }
    }
}
