-- The profile database: makers, models (output_type 1 built-in, 2 external, 3 headphones) and one
-- preset a model for each content type (1 music, 2 movies).
CREATE TABLE manufacturers (id INTEGER PRIMARY KEY, name TEXT NOT NULL);
CREATE TABLE profiles (id INTEGER PRIMARY KEY, mfr_id INTEGER NOT NULL REFERENCES manufacturers(id),
    output_type INTEGER NOT NULL, model TEXT NOT NULL, description TEXT NOT NULL, image TEXT NOT NULL);
CREATE TABLE presets (profile_id INTEGER NOT NULL REFERENCES profiles(id), content_type INTEGER NOT NULL,
    data TEXT NOT NULL, PRIMARY KEY (profile_id, content_type));

INSERT INTO manufacturers VALUES (1, 'Generic'), (2, 'Sonora'), (3, 'Veltro');

INSERT INTO profiles VALUES
    (1, 1, 1, 'Generic Laptop Speakers', 'A balanced profile for most laptop speakers.', 'generic_laptop.png'),
    (2, 1, 2, 'Generic Desktop Speakers', 'A balanced profile for most desktop speakers.', 'generic_desktop.png'),
    (3, 1, 3, 'Generic Headphones', 'A balanced profile for most headphones.', 'generic_headphones.png'),
    (4, 2, 3, 'Sonora H100', 'Closed over-ear headphones.', 'sonora_h100.png'),
    (5, 2, 2, 'Sonora S2', 'Two-way bookshelf speakers.', 'sonora_s2.png'),
    (6, 3, 1, 'Veltro Book 14', 'The speakers of the Veltro Book 14 laptop.', 'veltro_book14.png'),
    (7, 3, 3, 'Veltro Buds', 'In-ear headphones.', 'veltro_buds.png');

INSERT INTO presets VALUES
    (1, 1, 'preset=Generic Laptop Speakers Music;gain=0;bass=4;mid=1;treble=2'),
    (1, 2, 'preset=Generic Laptop Speakers Movies;gain=0;bass=5;mid=3;treble=1'),
    (2, 1, 'preset=Generic Desktop Speakers Music;gain=0;bass=2;mid=0;treble=1'),
    (2, 2, 'preset=Generic Desktop Speakers Movies;gain=0;bass=3;mid=2;treble=0'),
    (3, 1, 'preset=Generic Headphones Music;gain=0;bass=2;mid=0;treble=2'),
    (3, 2, 'preset=Generic Headphones Movies;gain=0;bass=3;mid=2;treble=1'),
    (4, 1, 'preset=Sonora H100 Music;gain=-1;bass=1;mid=0;treble=3'),
    (4, 2, 'preset=Sonora H100 Movies;gain=-1;bass=2;mid=2;treble=2'),
    (5, 1, 'preset=Sonora S2 Music;gain=0;bass=3;mid=-1;treble=1'),
    (5, 2, 'preset=Sonora S2 Movies;gain=0;bass=4;mid=1;treble=0'),
    (6, 1, 'preset=Veltro Book 14 Music;gain=1;bass=6;mid=1;treble=1'),
    (6, 2, 'preset=Veltro Book 14 Movies;gain=1;bass=6;mid=3;treble=0'),
    (7, 1, 'preset=Veltro Buds Music;gain=0;bass=1;mid=1;treble=2'),
    (7, 2, 'preset=Veltro Buds Movies;gain=0;bass=2;mid=3;treble=1');
